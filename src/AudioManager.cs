/*
 * Plays the interface sounds, one clip per sound type from Resources/sounds.
 */
using UnityEngine;

namespace Clicker
{
    public class AudioManager : MonoBehaviour
    {
        public enum UISoundType { Click, PopupShow, PopupHide, Upgrade, CreaturePurchase, UIToMap }

        private AudioSource source;

        void Awake()
        {
            source = gameObject.AddComponent<AudioSource>();
        }

        public void PlayUI(UISoundType type)
        {
            source.PlayOneShot(Resources.Load<AudioClip>("sounds/" + type));
        }
    }
}
