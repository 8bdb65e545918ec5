/*
 * In Start, spawns NumberOfNPC yellow "@" labels at the world origin. When SpawnType is 0 they use
 * TextMeshPro components; otherwise they use legacy TextMesh components with TheFont.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        /// <summary>
        /// 0 selects TextMeshPro; any other value selects TextMesh.
        /// </summary>
        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;
        
        void Awake()
        {

        }


        // Use this for initialization
        void Start()
        {
            // Create new TextMesh Pro GameObject.
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // Every object is placed at the origin, so with the default 12 all twelve glyphs
                // overlap.
                if (SpawnType == 0)
                {
                   GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro textMeshPro = go.AddComponent<TextMeshPro>();
                    textMeshPro.alignment = TextAlignmentOptions.Center; 
                    textMeshPro.fontSize = 96;
                    textMeshPro.text = "@";
                    textMeshPro.color = new Color32(255, 255, 0, 255);

                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh tm = go.AddComponent<TextMesh>();
                    // The font's material is assigned to the renderer alongside the font itself,
                    // so the glyphs draw from that font's texture.
                    tm.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    tm.font = TheFont;
                    tm.anchor = TextAnchor.MiddleCenter;
                    tm.fontSize = 96;
                    tm.color = new Color32(255, 255, 0, 255);
                    tm.text = "@";
                }
            }
        }
    }
}
