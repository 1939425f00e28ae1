// Stand-in for 2D Toolkit: a sprite keeps its sprite name and colour, an animator whether it plays.
// Nothing is drawn.
using UnityEngine;

public class tk2dSprite : Component
{
    public string spriteName;
    public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };

    public void SetSprite(string name) => spriteName = name;
}

public class tk2dSpriteAnimator : Component
{
    public bool Playing;

    public void Play() => Playing = true;
}
