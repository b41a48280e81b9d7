/*
 * Links a guest account to Facebook from a button click. OnClick shows a waiting window, logs out
 * of Facebook, subscribes to the login service's success, cancel and failure signals, disables the
 * button and starts a login. A failed or cancelled login closes the waiting window. A successful
 * one posts the guest ID, Facebook user ID, access token and a hashed request token to the server,
 * then dispatches a success or failure signal based on the "converted" flag in the JSON reply.
 * Every path ends in RemoveListeners, which unsubscribes and re-enables the button.
 */
using System.Collections;
using Assets.Scripts.Billiards.App.Helpers;
using Assets.Scripts.Billiards.App.Models;
using Assets.Scripts.Billiards.App.ModalWindowsManager;
using Assets.Scripts.Billiards.App.Services.LoginService;
using Assets.Scripts.Billiards.App.Signals;
using Assets.Scripts.Billiards.App.WindowManager;
using Assets.Scripts.Common.Helpers;
using Assets.Scripts.Common.Models;
using strange.extensions.context.api;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Billiards.Modules.Lobby.Controllers
{
    public class ConvertToFbController : StrangeBehaviour
    {
        [Inject]
        public CheckFacebookLoginService CheckFacebookLoginService { get; set; }

        [Inject]
        public GuestModeModel GuestModeModel { get; set; }

        [Inject]
        public SucceedConvertGuestToFbSignal SucceedConvertGuestToFbSignal { get; set; }

        [Inject]
        public FailConvertGuestToFbSignal FailConvertGuestToFbSignal { get; set; }

        [Inject]
        public ShowWaitingWindowSignal ShowWaitingWindowSignal { get; set; }

        [Inject]
        public CloseTopWindowSignal CloseTopWindowSignal { get; set; }

        [Inject]
        public ICoroutineRunner CoroutineRunner { get; set; }

        /// <summary>
        /// Cached in Awake; AddListeners and RemoveListeners toggle its interactable flag.
        /// </summary>
        private Button Button;
        /// <summary>
        /// Most recent request coroutine, kept so that a later successful login can stop it.
        /// </summary>
        private Coroutine FbConnectCoroutine;

        protected override void Awake()
        {
            base.Awake();
            Button = GetComponent<Button>();
        }

        protected override void OnDestroy()
        {
            // The null check skips unsubscribing when the service was never injected, because
            // RemoveListeners dereferences it.
            if (CheckFacebookLoginService != null)
            {
                RemoveListeners();
            }
            base.OnDestroy();
        }

        public void OnClick()
        {
            ShowWaitingWindowSignal.Dispatch("IDS_CONNECTING_TO_TABLE");
            CheckFacebookLoginService.Logout();
            // Removing before adding keeps each handler subscribed only once, even if OnClick runs
            // again before an earlier login finished.
            RemoveListeners();
            AddListeners();
            // Listeners are attached before Login, so a result raised during the call is still
            // handled.
            CheckFacebookLoginService.Login();
        }

        private void AddListeners()
        {
            Button.interactable = false;
            CheckFacebookLoginService.LoginSuccededSignal.AddListener(OnFacebookLoginSucceded);
            CheckFacebookLoginService.LoginCanceledSignal.AddListener(OnFacebookLoginFail);
            CheckFacebookLoginService.LoginFailedSignal.AddListener(OnFacebookLoginFail);
        }

        private void RemoveListeners()
        {
            Button.interactable = true;
            CheckFacebookLoginService.LoginSuccededSignal.RemoveListener(OnFacebookLoginSucceded);
            CheckFacebookLoginService.LoginCanceledSignal.RemoveListener(OnFacebookLoginFail);
            CheckFacebookLoginService.LoginFailedSignal.RemoveListener(OnFacebookLoginFail);
        }

        private void OnFacebookLoginFail()
        {
            // Closes the waiting window opened in OnClick.
            CloseTopWindowSignal.Dispatch();
            RemoveListeners();
        }

        private void OnFacebookLoginSucceded(LoginSuccededData signalVO)
        {
            var postData = PreparePostData(signalVO);
            // The link-guest route is appended to the Facebook provider's address from WebAddress.
            var url = WebAddress.UrlWithProvider(LoginTypes.FACEBOOK) + "?r=user/linkGuest";
            var www = new WWW(url, postData);
            if (FbConnectCoroutine != null)
            {
                StopCoroutine(FbConnectCoroutine);
            }

            // Runs on the injected coroutine runner rather than on this behaviour.
            FbConnectCoroutine = CoroutineRunner.StartCoroutine(ConvertToFbRequest(www));
        }

        private IEnumerator ConvertToFbRequest(WWW www)
        {
            yield return www;
            // The waiting window closes as soon as the request completes, whatever the outcome.
            CloseTopWindowSignal.Dispatch();
            if (string.IsNullOrEmpty(www.error))
            {
                try
                {
                    // Any exception while parsing the reply or reading "converted" is logged with
                    // the raw text and counts as a failure.
                    JSON response = new JSON(www.text);
                    var converted = response["converted"].b;
                    if (converted)
                    {
                        SucceedConvertGuestToFbSignal.Dispatch();
                    }
                    else
                    {
                        FailConvertGuestToFbSignal.Dispatch();
                    }
                }
                catch
                {
                    Debug.LogError("ConvertToFbController -> parse request -> " + www.text);
                    FailConvertGuestToFbSignal.Dispatch();
                }
            }
            else
            {
                Debug.LogError("ConvertToFbController -> null request -> " + www.error);
                FailConvertGuestToFbSignal.Dispatch();
            }

            // Re-enables the button and detaches the login listeners after every outcome.
            RemoveListeners();
        }

        private WWWForm PreparePostData(LoginSuccededData signalVO)
        {
            WWWForm postData = new WWWForm();
            postData.AddField("guest_id", GuestModeModel.GuestID);
            postData.AddField("user_uid", signalVO.UserId);
            // The token is the MD5 of the guest ID, user ID and a fixed salt joined in that order;
            // changing the order or the salt changes the token.
            var token = MD5.Md5Sum(GuestModeModel.GuestID + signalVO.UserId + "<REQUEST_TOKEN_SALT>");
            postData.AddField("request_token", token);
            postData.AddField("access_token", signalVO.AccessToken);
            return postData;
        }
    }
}
