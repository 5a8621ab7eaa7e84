// Plain stand-ins for the asset-store components that the scenes carry: a touch-control button,
// the shadow projector and receiver, and the material animation settings. They hold the values
// that src/ reads and writes; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ShadowProjector : MonoBehaviour { }
    public class ShadowReceiver : MonoBehaviour { }
}

public class ETCButton : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector2 anchorOffet;
    public bool activated = true;
    public bool enableKeySimulation = true;
}

public class UNOShaderHelper : UnityEngine.MonoBehaviour
{
    public List<UNOShaderHelperData> materialsList = new List<UNOShaderHelperData>();

    public class UNOShaderHelperData
    {
        public List<UNOShaderAnimData> animate = new List<UNOShaderAnimData>();

        public class UNOShaderAnimData
        {
            public enum AnimateUVs { Scroll, Rotate }
            public AnimateUVs AnimateUV;
            public string propertyName;
            public UnityEngine.Vector2 UVOffset;
            public UnityEngine.Vector2 ScrollSpeed;
            public bool instantiate;
            public UnityEngine.Vector3 RotatePivot;
            public float UVRotate;
            public float RotateSpeed;
            public string matrix;
        }
    }
}
