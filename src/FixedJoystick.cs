/*
 * Adds no members, so it behaves exactly as the Joystick base class.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{
}
