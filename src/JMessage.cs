/*
 * A Unity component with a content string whose callbacks and DoJMessage have empty bodies.
 */
using UnityEngine;

public class JMessage : MonoBehaviour
{	
    string content = string.Empty;
	
    #region message call back
    private void Start(){}
    #endregion
	
    #region message call back
	private void Update(){}
    #endregion
    
    private void OnGUI()
    {
    }
    
	void DoJMessage(string str)
	{
	}
}
