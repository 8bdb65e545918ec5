/*
 * Names four modes with fixed integers, None being zero and the default.
 */
using UnityEngine;

namespace BlendModeShader2D
{
    public enum ColorSoloMode
    {
        None = 0,
        Red = 1,
        Green = 2,
        Blue = 3
    }
}
