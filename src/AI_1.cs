/*
 * Empty serializable MonoBehaviour with no fields or logic.
 */
using UnityEngine;

[System.Serializable]
public class AI_1 : MonoBehaviour
{

}
