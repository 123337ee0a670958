/*
 * The game's data, read from Resources/gamedata: gameplay settings, planets, eras, creatures,
 * the chest, missions, upgrades, the bank and the in-game products.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Swensen;
using UnityEngine;

namespace Clicker
{
    /// <summary>
    /// Builds every table of game data in one pass: Load deserializes the gamedata text asset
    /// straight into these public fields, and the other tables are then reached through them.
    /// GameManager stores the result in Core.GameData during Awake, before other scripts read it.
    /// </summary>
    public class GameData
    {
        public GameplayData Gameplay;
        public PlanetsData Planets;
        public EpochsData Epochs;
        public CreaturesData Creatures;
        public ChestData Chest;
        public MissionsData Missions;
        public UpgradesData Upgrades;
        public AppStoreData AppStore;
        public List<InGameProduct> inGameProducts;

        public static GameData Load()
        {
            // IncludeFields is needed because every member here is a public field, which
            // System.Text.Json skips by default; case-insensitive matching lets JSON keys differ
            // in case from the field names.
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };
            // Enum values such as reward and upgrade types are read from their names.
            options.Converters.Add(new JsonStringEnumConverter());
            options.Converters.Add(new BigIntConverter());
            return JsonSerializer.Deserialize<GameData>(Resources.Load<TextAsset>("gamedata").text, options);
        }

        public InGameProduct GetInGameProductById(string id)
        {
            // Returns null when no product has that id.
            return inGameProducts.Find(p => p.id == id);
        }

        /// <summary>
        /// Big amounts are written as numbers or as strings of digits.
        /// </summary>
        private class BigIntConverter : JsonConverter<BigInt>
        {
            public override BigInt Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                // An integer token is read through Int64, so amounts beyond its range must be
                // written as strings.
                return BigInt.Parse(reader.TokenType == JsonTokenType.String ? reader.GetString() : reader.GetInt64().ToString());
            }

            public override void Write(Utf8JsonWriter writer, BigInt value, JsonSerializerOptions options)
            {
                // Always written as a string, so values too large for a JSON integer still read
                // back.
                writer.WriteStringValue(value.ToString());
            }
        }
    }
}
