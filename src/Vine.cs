using Rooster;
using UnityEngine;

public class Vine : MonoBase
{
    public Transform point;
    public PipeType type;

    public void Action()
    {
        // The type is forced to Up, so the background is always hidden and the else branch never
        // runs.
        type = PipeType.Up;
        if (type == PipeType.Up)
        {
            LevelManager.Instance.HideBG();
        }
        else
        {
            LevelManager.Instance.ShowBG();
        }

        Mario.Instance.character.transform.position = point.position;
        // The camera moves together with the player so the view does not lag behind.
        MarioCamera.Instance.SetMarioPosition(point.position, false);
    }
}
