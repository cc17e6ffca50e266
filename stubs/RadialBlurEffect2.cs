// Stand-in for the camera's radial blur image effect: nothing but the enabled flag it inherits.
using UnityEngine;

public class RadialBlurEffect2 : Behaviour
{
}
