/*
 * Component holding only an Animator reference; it declares no methods of its own.
 */
using UnityEngine;

public class CustomGravity : MonoBehaviour
{
    public Animator anim;
}
