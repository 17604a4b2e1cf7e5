using UnityEngine;

/// <summary>
/// The interact button shown over things Claire can use: Letter shows the interact key.
/// </summary>
public class ButtonAnim : MonoBehaviour {
	
	public TextMesh Letter;
}
