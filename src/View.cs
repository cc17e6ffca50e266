/*
 * An empty class with no members.
 */
using UnityEngine;

public class View 
{


}
