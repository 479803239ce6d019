using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using elbeRo;
using elbeRo.Attributes;
using elbeRo.Extensions;
using elbeRo.UI.UGUI;
using elbeRo.UI.Menu;
using PetHotel.GameLogic.Player;
using PetHotel.Platform;
using PetHotel.Platform.IAP;
using PetHotel.Platform.Social;
using PetHotel.Platform.Social.Achievements;
using PetHotel.Extensions;
using PetHotel.UI.Dialogs;
using Object = UnityEngine.Object;

namespace PetHotel.UI.Menus.MainMenu
{ 
	/// <summary>
	/// Ui main menu.
	/// </summary>
	[AddComponentMenu("PetHotel/UI/Menus/MainMenu/UI: MainMenu")]
	public sealed class UIMainMenu : AbstractMenuSingleton<UIMainMenu>
	{
		#region Game objects
		
		[SerializeField, VerifyNotNull]
		[Header("Buttons")]
		private GameObject playButton;
		
		[SerializeField, VerifyNotNull]
		private GameObject optionsButton;
		
		[SerializeField, VerifyNotNull]
		private GameObject achievementsButton;
		
		[SerializeField, VerifyNotNull]
		private GameObject iapButton;
		
		[SerializeField, VerifyNotNull]
		private GameObject moreGameButton;
		
		#endregion
		
		#region Fields

		// achievements section
		[SerializeField, VerifyNotNull]
		[Header("Achievements")]
		private Image achievementsButtonIcon;
		
		[SerializeField, VerifyNotNull, Preview(typeof(Sprite))]
		private Sprite gameServicesIcon;
		
		[SerializeField, VerifyNotNull, Preview(typeof(Sprite))]
		private Sprite gameCenterIcon;
		
		[SerializeField, VerifyNotNull, Preview(typeof(Sprite))]
		private Sprite gameCircleIcon;
		
		[SerializeField, VerifyNotNull, Preview(typeof(Sprite))]
		private Sprite defaultAchievementsIcon;
		
		// cross promo
		[SerializeField, VerifyNotNull]
		[Header("CorssPromo")]
		private Font fontNormal;
		
		[SerializeField, VerifyNotNull]
		private Font fontBold;

		[SerializeField, VerifyNotNull]
		private Font fontCounter;
		
		#endregion

		protected override void Awake()
		{
			base.Awake();

			// register events
			UGUIEventListener.Get(this.playButton).onPointerClick += this.HandlePlayButtonClickEvent;
			UGUIEventListener.Get(this.achievementsButton).onPointerClick += this.HandleAchievementsButtonClickEvent;
			UGUIEventListener.Get(this.optionsButton).onPointerClick += this.HandleOptionsButtonClickEvent;
			UGUIEventListener.Get(this.iapButton).onPointerClick += this.HandleIAPButtonClickEvent;
			UGUIEventListener.Get(this.moreGameButton).onPointerClick += this.HandleMoreGamesButtonClickEvent;
			AchievementsManager.OnAuthenticated += this.HandleAchievementsAuthenticationEvent;

			// set achievements icon
			this.achievementsButtonIcon.ApplySprite(this.defaultAchievementsIcon, true, false);
			if(AchievementsManager.Instance.IsAuthenticated){
				
				// If authentication finished before this menu woke, the OnAuthenticated event is
				// already gone, so the handler runs here directly to keep the icon in step.
				this.HandleAchievementsAuthenticationEvent();
			}

			// initialize In-App Purchases if not already done
			if(!IAPManager.Instance.IsConnected){
				
				// Connection attempted here runs with its dialogs switched off, so opening the
				// menu shows no connecting popup; the flag is set back to true straight after, so
				// the later retries from the shop button and reachability changes use the default.
				IAPManager.Instance.ShowConnectingDialogs = false;
				IAPManager.Instance.TryConnect();
				IAPManager.Instance.ShowConnectingDialogs = true;
			}

			// init cross promo app
			this.InitCrossPromo();
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			// register for network reach ability event
			EventSystem.Instance.AddListener<NetworkReachabilityEvent>(this.HandleNetworkReachabilityEvent);
		}

		/// <summary>
		/// Removes the listener registered in OnEnable, so a disabled menu gets no reachability
		/// events and the handler is not added twice when the menu is enabled again.
		/// </summary>
		private void OnDisable()
		{
			// remove event listener
			EventSystem.Instance.RemoveListener<NetworkReachabilityEvent>(this.HandleNetworkReachabilityEvent);
		}

		private void OnDestroy()
		{
			// remove static event listener
			AchievementsManager.OnAuthenticated -= this.HandleAchievementsAuthenticationEvent;
		}

		private void Update()
		{
			// android back button (with no active screen) minimizes the app
			if(Input.GetKeyDown(KeyCode.Escape) && !Application.isEditor &&
				!MenuManager.Instance.IsAnyDialogActive && !CrossPromo.CrossPromo.IsVisible)
			{
				// minimizes app
				using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				// currentActivity is the static field UnityPlayer keeps for the running activity.
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				// Calls Activity.moveTaskToBack(true) on the current Unity activity, which keeps
				// the process and game state alive in the background.
				jo.Call<bool>("moveTaskToBack", true);
			}
		}

		#region Events
		
		private void HandlePlayButtonClickEvent(GameObject button)
		{
			// log play statistic
			Tracking.LogStartscreenButtonEvent("Play");
			
			// local disable button
			this.SetInteractable(false);
			
			// hide screen
			UIShutterMask.Instance.Show(null, delegate{
				
				// load level
				MenuManager.Instance.DeactivateMenuImmediately("MainMenu", null);
				// The main menu is taken down at once while the shutter mask covers the screen, so
				// the switch to the HUD is never seen.
				MenuManager.Instance.ActivateMenu("HUD", null, MenuDeactivationType.Deactivate);
				
				// hide loading screen
				UIShutterMask.Instance.Hide(null);

				// load player data
				LocalPlayer.Instance.Load();
			}, true);
		}
		
		private void HandleAchievementsButtonClickEvent(GameObject button)
		{
			// log statistic
			Tracking.LogStartscreenButtonEvent("Achievements");

			// open achievements
			if(AchievementsManager.Instance.IsAuthenticated){
				
				AchievementsManager.Instance.ShowDefaultAchievementsOverlay(true);
			}
			else{
				
				// When not signed in, tapping the button starts sign-in first. Pending and current
				// achievements are checked before the overlay opens, and a failed sign-in shows
				// nothing.
				AchievementsManager.Instance.Initialize(delegate(bool success) {
					
					if(success){
						
						// awarding
						AchievementsManager.Instance.CheckPendingAchievements();
						AchievementsManager.Instance.CheckAllAchievements(false);

						// show ui
						AchievementsManager.Instance.ShowDefaultAchievementsOverlay(true);
					}
				});
			}
		}
		
		private void HandleOptionsButtonClickEvent(GameObject button)
		{
			// log statistic
			Tracking.LogStartscreenButtonEvent("Options");
			
			// open options dialog
			UIOptionsDialog.Instance.Show();
		}
		
		private void HandleIAPButtonClickEvent(GameObject button)
		{
			// log statistic
			Tracking.LogStartscreenButtonEvent("Shop");

			// check connection
			bool hasInternetConnection = (Application.internetReachability != NetworkReachability.NotReachable);
			
			// The shop opens only when the store is connected and the device has a network. The
			// editor always opens it so the dialog can be tested without a store.
			if((IAPManager.Instance.IsConnected && hasInternetConnection) || Application.isEditor){
				
				UIIAPShopDialog.Instance.Show(null, null);
			}
			else{
				
				// show dialog
				UIMessageBoxYesNoDialog.Instance.Show("NoConnection.TitleIAP", "NoConnection.Message",

					UIMessageBoxYesNoDialog.MessageBoxButtons.Yes, delegate{

						// try again to connect
						IAPManager.Instance.TryConnect();
					}, null);
			}
		}
		
		private void HandleMoreGamesButtonClickEvent(GameObject button)
		{
			// log statistic
			Tracking.LogStartscreenButtonEvent("More Games");
			
			// call cross promo load screen
			CrossPromo.CrossPromo.SetState(CrossPromo.State.FullHouseWithoutDisabledAdverts);
		}

        private void HandleNetworkReachabilityEvent(NetworkReachabilityEvent ev)
		{
			// we need this workaround for iPhones
			if(!IAPManager.Instance.IsConnected){
				
				// Each reachability change retries the store connection while it is down, so the
				// shop can become usable once the device comes back online.
				IAPManager.Instance.TryConnect();
			}
		}
		
		private void HandleAchievementsAuthenticationEvent()
		{
			this.achievementsButtonIcon.ApplySprite(this.gameServicesIcon, true, false);
		}

		#endregion

		/// <summary>
		/// Inits the cross promo.
		/// </summary>
		private void InitCrossPromo()
		{
			// Localized texts are read once at init, so the banner keeps the language active when
			// the menu woke.
			CrossPromo.CrossPromo.Init(new CrossPromo.Options{
				// general settings
				platform = CrossPromo.PlatformID.GooglePlay,
				id = "YOUR_CROSSPROMO_APP_ID", 
				language = Localizer.Get("CultureInfo", null),// when is empty according to device language
				parentalMode = false,

				// texts and font location defaults in Resources folder
				textStartButton = Localizer.Get("MoreGames", null),
				textTitleBanner = Localizer.Get("MoreGames.Headline", null),
				textParentPopup = Localizer.Get("ParentalGate.Text", null),
				textParentButton = Localizer.Get("ParentalGate.Continue", null),
				fontStartButton = this.fontBold,
				fontStartButtonCounter = this.fontCounter,
				fontParentPopup = this.fontNormal,
				fontParentButton = this.fontNormal,
				fontParentCounter = this.fontCounter,
				fontTitleBanner = this.fontBold,

				// canvas settings
				setCanvasOrder = true,
				canvasOrderFull = 2,
				canvasOrderStandard = 0,

				// internal settings
				refreshInterval = 300f, // time between file downloads/ Advertising refreshes in seconds

				// social media buttons
				urlFacebookBrowser = "https://www.facebook.com/examplegamestudio/",
				urlFacebookApp = "fb://profile/YOUR_FACEBOOK_PAGE_ID",

				// save file (to store adverts that are already showed)
				pathSaveFile = Application.persistentDataPath + "/crosspromo.sav"
			});

			// init cross promo app with default values
			CrossPromo.CrossPromo.SetState(CrossPromo.State.Banner);
		}
	}
}
