/*
 * Integration test that shows the loading modal, checks after 0.35 seconds that it is fully
 * opaque, hides it, checks after another 0.35 seconds that it is fully transparent, and then
 * passes.
 */
using UnityEngine;
using System.Collections;

public class LoadingTest : MonoBehaviour {

    IEnumerator Start()
    {
        LoadingModal.Instance.ShowModal();
        yield return new WaitForSeconds(0.35f);
        IntegrationTest.Assert(LoadingModal.Instance.canvasGroup.alpha == 1);
        LoadingModal.Instance.HideModal();
        yield return new WaitForSeconds(0.35f);
        IntegrationTest.Assert(LoadingModal.Instance.canvasGroup.alpha == 0);
        IntegrationTest.Pass();
    }
}
