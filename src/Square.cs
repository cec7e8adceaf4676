/*
 * Holds a grid coordinate pair, index_i and index_j, set from outside.
 */
using UnityEngine;

public class Square : MonoBehaviour
{
    public int index_i;
    public int index_j;

}
