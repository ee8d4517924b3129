// Stand-in for 2D Toolkit (tk2d), not the toolkit itself: the sprite colour and text mesh text
// that the scripts set; drawing them is the renderer's part and is not done here.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}

namespace tk2dRuntime
{
}
