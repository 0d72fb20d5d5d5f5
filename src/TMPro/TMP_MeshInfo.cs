/*
 * Groups a mesh's vertex data: positions, two UV sets, colours, normals and tangents, plus UI
 * vertex arrays.
 */
using UnityEngine;

namespace TMPro
{
    public struct TMP_MeshInfo
    {
        public Vector3[] vertices;
        public Vector2[] uv0s;
        public Vector2[] uv2s;
        public Color32[] vertexColors;
        public Vector3[] normals;
        public Vector4[] tangents;
        public UIVertex[] uiVertices;
        public UIVertex[][] meshArrays;
    }
}
