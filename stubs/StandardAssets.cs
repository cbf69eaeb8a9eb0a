// Stand-in for the two Standard Assets that the scripts call: the first-person controller (with its
// mouse look's recoil kick, and the en/en2 messages that turn it on and off on resume and pause)
// and the TiltShift image effect.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    [System.Serializable]
    public class MouseLook
    {
        public float kick;
    }

    public class FirstPersonController : MonoBehaviour
    {
        public MouseLook m_MouseLook = new MouseLook();

        void en() { enabled = true; }
        void en2() { enabled = false; }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class TiltShift : MonoBehaviour { }
}
