using UnityEngine;

/// <summary>
/// Lets a tool follow the pointer. Let go within 1.5 units of the spot of the tool's current step, it
/// sets that step's flag and removes itself; scene2 adds a new one when the tool may move again.
/// </summary>
public class Drag : MonoBehaviour
{
    void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }

    void OnMouseUp()
    {
        GameManager game = GameManager.Instance;
        string truck = game.truck1 ? "truck1" : "truck2";
        if (name == "btn1tool" && Near(truck))
            game.tool1 = true;
        else if (name == "btn2tool" && Near(truck))
            game.tool2 = true;
        else if (name == "btn4tool" && game.tyre1air && Near("tyre1inflat"))
            game.tyre1aircomplete = true;
        else if (name == "btn4tool" && game.tyre2air && Near("tyre2inflat"))
            game.tyre2aircomplete = true;
        else if (name == "btn4tool" && game.tyre3air && Near("tyre3inflat"))
            game.tyre3aircomplete = true;
        else if (name == "btn5tool" && game.scratch1 && Near("scratch1"))
            game.scratch1complete = true;
        else if (name == "btn5tool" && game.scratch2 && Near("scratch2"))
            game.scratch2complete = true;
        else if (name == "btn5tool" && game.scratch3 && Near("scratch3"))
            game.scratch3complete = true;
        else
            return;

        // The pump and the buffer sound while they work; scene2 stops them.
        if (name == "btn4tool")
            GameObject.Find("airpump").GetComponent<AudioSource>().Play();
        if (name == "btn5tool")
            GameObject.Find("buffmachine").GetComponent<AudioSource>().Play();
        Destroy(this);
    }

    bool Near(string spot)
    {
        return Vector3.Distance(transform.position, GameObject.Find(spot).transform.position) <= 1.5f;
    }
}
