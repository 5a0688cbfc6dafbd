/*
 * Plays a timed intro: after one second the mammoth flies in from far along z while spinning, then
 * turns sideways, the text fades in, the camera background darkens, and scene home1 loads.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CMamut : MonoBehaviour
{
    public Transform mamut;
    public Text text;
    public Material[] materials;
    public Renderer[] mammothParts;
    public Material matWhite;

    private void Start()
    {
        StartCoroutine(Animation());
        // Starts transparent so the later DOColor tweens fade the text in.
        text.color = Color.clear;
        mamut.localPosition = new Vector3(0, -1.41f, 900);
    }

    private IEnumerator Animation()
    {
        yield return new WaitForSeconds(1);

        mamut.DOLocalMoveZ(0, 3);
        mamut.DOLocalRotate(Vector3.up * 360 * 10, 3, RotateMode.FastBeyond360).SetEase(Ease.OutBack);

        // The three-second fly-in tweens end two seconds before this wait does.
        yield return new WaitForSeconds(5);

        mamut.DOLocalRotate(Vector3.up * 90, 1);

        text.DOColor(Color.black, 1);

        yield return new WaitForSeconds(1.5f);

        Camera.main.DOColor(new Color(0.2f, 0.2f, 0.2f, 1), 1);
        text.DOColor(Color.white, 1);

        yield return new WaitForSeconds(3);

        SceneManager.LoadScene("home1");
    }
}
