using UnityEngine.UI;

/// <summary>
/// An Image drawn as a circle (the avatar). Only its drawing differs from Image, and nothing is
/// drawn here.
/// </summary>
public class CircleImage : Image
{
}
