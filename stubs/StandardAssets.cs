// Stand-in for Unity's Standard Assets: the first-person controller and two image effects.
// They move and draw nothing here; they hold what the game's scripts set.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    /// <summary>Marks the player; the host walks and turns the player while it is enabled.</summary>
    public class FirstPersonController : MonoBehaviour
    {
        private MouseLook m_MouseLook = new MouseLook();

        public MouseLook GetMouseLook() { return m_MouseLook; }
    }

    public class MouseLook
    {
        public bool lockCursor = true;

        public void SetCursorLock(bool value) { lockCursor = value; }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class EdgeDetection : MonoBehaviour
    {
        public enum EdgeDetectMode { RobertsCrossDepthNormals }

        public EdgeDetectMode mode;
        public float sensitivityNormals;
        public Shader edgeDetectShader;
    }

    public class Antialiasing : MonoBehaviour
    {
        public Shader ssaaShader;
        public Shader dlaaShader;
        public Shader nfaaShader;
        public Shader shaderFXAAPreset2;
        public Shader shaderFXAAPreset3;
        public Shader shaderFXAAII;
        public Shader shaderFXAAIII;
    }
}
