using Launcher.PlatformCommunication;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Launcher
{

    public class LoadGameCtrl : MonoBehaviour
    {
        public Image bar;
        public Text percentage;

        private void Awake()
        {
        }

        /// <summary>
        /// A coroutine: the bundle file's request is read once it has finished.
        /// </summary>
        public IEnumerator LoadGame(AssetBundleInfo bundledata)
        {
            UnityEngine.Debug.LogError("file exists " + bundledata.bundleUrl);
            string bundle = Application.persistentDataPath + "/" + bundledata.bundleUrl.Split('/')[bundledata.bundleUrl.Split('/').Length - 1];
#if UNITY_EDITOR || UNITY_IOS
            using (WWW www = new WWW("file://" + bundle))
#elif UNITY_ANDROID
            using (WWW www = new WWW(bundle))
#endif
            {
                yield return www;
                if (www.error == null)
                {
                    UnityEngine.Debug.LogError("file exists");
                    StartCoroutine(LoadSceneFromBundle(bundledata));
                }
                else
                {
                    UnityEngine.Debug.LogError("file not exists");
                    SceneManager.LoadScene("MainMenu");
                }
            }

        }


        public void LoadScene(string sceneName)
        {
            StartCoroutine(LoadSceneCorotuine(sceneName));
        }

        public IEnumerator LoadSceneCorotuine(string sceneName)
        {
            AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
            while (!operation.isDone)
            {
                float progress = operation.progress;
                bar.fillAmount = Mathf.Clamp01(progress);
                percentage.text = (int)(progress * 100) + "%";
                yield return null;

                if (operation.progress >= 0.9f)
                {
                    bar.fillAmount = 1;
                    percentage.text = "100%";
                }

                yield return null;
            }

        }

        IEnumerator LoadSceneFromBundle(AssetBundleInfo bundledata)
        {
            var bundle = bundledata.bundleUrl.Split('/')[bundledata.bundleUrl.Split('/').Length - 1];
#if UNITY_IOS || UNITY_EDITOR
            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(Application.persistentDataPath + "/" + bundle);
#elif  UNITY_ANDROID
            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(Application.persistentDataPath + "/" + bundle);
#endif
            while (!request.isDone)
            {
                StartCoroutine(SetProgress(request));
                yield return null;
            }
            // Load Scene from Bundle - yield until scene is asynchronously loaded
            yield return SceneManager.LoadSceneAsync(bundledata.contentData.fileName, LoadSceneMode.Single);
            print("Yay, scene loaded!");
        }

        IEnumerator SetProgress(AssetBundleCreateRequest req)
        {
            yield return new WaitForSeconds(2);
            bar.fillAmount = req.progress;
            percentage.text = (int)(req.progress * 100) + "%";
            if (req.progress >= 0.9f)
            {
                bar.fillAmount = 1;
                percentage.text = "100%";
            }
        }

        public void UpdateAssetBundle()
        {
        }
    }
}
