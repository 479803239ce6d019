// Stands in for the cross-promotion advert service: it keeps the options and the state it is
// given and shows no adverts; the full-house state counts as visible.
using UnityEngine;

namespace CrossPromo
{
    public enum PlatformID
    {
        GooglePlay,
    }

    public enum State
    {
        Banner,
        FullHouseWithoutDisabledAdverts,
    }

    public class Options
    {
        public PlatformID platform;
        public string id, language, textStartButton, textTitleBanner, textParentPopup, textParentButton;
        public bool parentalMode, setCanvasOrder;
        public Font fontStartButton, fontStartButtonCounter, fontParentPopup, fontParentButton, fontParentCounter, fontTitleBanner;
        public int canvasOrderFull, canvasOrderStandard;
        public float refreshInterval;
        public string urlFacebookBrowser, urlFacebookApp, pathSaveFile;
    }

    public static class CrossPromo
    {
        public static Options Options { get; private set; }

        public static State State { get; private set; }

        public static bool IsVisible => State == State.FullHouseWithoutDisabledAdverts;

        public static void Init(Options options)
        {
            Options = options;
        }

        public static void SetState(State state)
        {
            State = state;
            Debug.Log("CrossPromo: " + state);
        }
    }
}
