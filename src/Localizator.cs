/*
 * Gives the text for a key from Resources/strings; a key with no text is shown as it is.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Clicker
{
    public class Localizator
    {
        private readonly Dictionary<string, string> strings;

        public Localizator()
        {
            strings = JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("strings").text);
        }

        public string Get(string key)
        {
            return strings.TryGetValue(key, out var text) ? text : key;
        }
    }
}
