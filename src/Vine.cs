/*
 * Teleports Mario and the camera to point, and hides or shows the background depending on type.
 */
using Rooster;
using UnityEngine;

public class Vine : MonoBase
{
    public Transform point;
    public PipeType type;

    public void Action()
    {
        if (type == PipeType.Up)
        {
            LevelManager.Instance.HideBG();
        }
        else
        {
            LevelManager.Instance.ShowBG();
        }

        // The camera is moved to the same point so the view follows the jump at once.
        Mario.Instance.character.transform.position = point.position;
        MarioCamera.Instance.SetMarioPosition(point.position, false);
    }
}
