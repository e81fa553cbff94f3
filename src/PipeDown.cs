/*
 * Holds a pipe's data: target point, pipe type and world.
 */
using Rooster;
using UnityEngine;

public class PipeDown : MonoBase
{
    public Transform point;
    public PipeType type;
    public int world;
}
