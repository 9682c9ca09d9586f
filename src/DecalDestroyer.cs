/*
 * Destroys its own game object lifeTime seconds after the component first starts.
 */
using System.Collections;
using UnityEngine;

public class DecalDestroyer : MonoBehaviour
{
   public float lifeTime = 5f;

   private IEnumerator Start()
   {
      yield return new WaitForSeconds(lifeTime);
      Destroy(gameObject);
   }
}
