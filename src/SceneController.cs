/*
 * Exposes a public CreateCommonData method for callers on this component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public void CreateCommonData()
    {
    }
}
