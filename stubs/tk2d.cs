// Stand-in for 2D Toolkit's sprite and button: a colour that can fade, and a click that sends a message.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
}

public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName;

    /// <summary>The pointer let go on the button: sends messageName while the button is enabled.</summary>
    void OnMouseUp()
    {
        if (enabled)
            targetObject.SendMessage(messageName);
    }
}
