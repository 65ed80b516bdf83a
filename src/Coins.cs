/*
 * Holds the inspector-assigned coin transforms of one coin group, read by CoinPlatform.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	public Transform[] CoinsTransforms;

}
