using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ResultUI : MonoBehaviour
{
    /// <summary>
    /// Images are assigned in the inspector for showing success or failure outcomes.
    /// </summary>
    public Image successImage;
    public Image failInitialImage;
    public Image failChosenImage;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
