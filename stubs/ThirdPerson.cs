// Stand-ins for Unity's Standard Assets third-person controls, which the game only switches off.
using UnityEngine;

public class ThirdPersonUserControl : MonoBehaviour { }
public class ThirdPersonCharacter : MonoBehaviour { }
