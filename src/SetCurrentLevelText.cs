/*
 * Shows the active scene's build index plus one as the label text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#region NameSpaces

#endregion

public class SetCurrentLevelText : MonoBehaviour
{

	void Start()
	{
		GetComponent<Text>().text = (SceneManager.GetActiveScene().buildIndex + 1).ToString();
	}
}
