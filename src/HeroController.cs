/*
 * Empty MonoBehaviour: attaching it adds no fields or behaviour.
 */
using UnityEngine;
using System.Security.Cryptography;

public class HeroController : MonoBehaviour {
	

}
