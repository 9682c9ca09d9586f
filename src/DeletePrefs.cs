/*
 * On click, erases every stored PlayerPrefs key, including volume and slot keys read by other
 * scripts.
 */
using UnityEngine;

public class DeletePrefs : MonoBehaviour
{
  void OnClick()
    {
        PlayerPrefs.DeleteAll();
    }
} //end class
