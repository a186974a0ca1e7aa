/*
 * Gives subclasses a static Instance that finds the scene's object of type T and caches it.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;
	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));
			}	
			
			return instance;
		}	
	}
}
