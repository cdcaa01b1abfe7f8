/*
 * Declares a component with only an empty constructor and no behaviour.
 */
using UnityEngine;

public class BackScript : MonoBehaviour 
{
	
   public BackScript ()
   {
   }
	
	
	
}
