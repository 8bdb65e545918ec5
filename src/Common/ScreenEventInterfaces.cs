/*
 * Declares fourteen single-method interfaces, one per screen or game event, each method taking no
 * arguments and returning nothing, so any of them can be bound to mydelegate. A component opts
 * into an event by implementing the matching interface, and because nothing is passed in, the
 * handler must read whatever state it needs elsewhere.
 */
namespace Common
{
    public interface IAudioDisabled
    {
        void HandleAudioDisabledDelegate();
    }

    public interface IAudioEnabled
    {
        void HandleAudioEnabledDelegate();
    }

    public interface ICurrentDistanceChanged
    {
        void HandleCurrentDistanceChangedDelegate();
    }

    public interface ICurrentScoreChanged
    {
        void HandleCurrentScoreChangedDelegate();
    }

    public interface IGameExitedToTitleScreen
    {
        void HandleGameExitedToTitleScreenDelegate();
    }

    public interface IGameFinalScreen
    {
        void HandleGameFinalScreenDelegate();
    }

    public interface IGameOverScreen
    {
        void HandleGameOverScreenDelegate();
    }

    public interface IGamePausedScreen
    {
        void HandleGamePausedScreenDelegate();
    }

    public interface IGameWinningScreen
    {
        void HandleGameWinningScreenDelegate();
    }

    /// <summary>
    /// Kept apart from IGameplayScreen, so a class can implement either or both and tell the two
    /// apart.
    /// </summary>
    public interface IGameplay2Screen
    {
        void HandleGameplay2ScreenDelegate();
    }

    public interface IGameplayScreen
    {
        void HandleGameplayScreenDelegate();
    }

    public interface IInstructionsScreen
    {
        void HandleInstructionsScreenDelegate();
    }

    public interface IQuitConfirmationScreen
    {
        void HandleQuitConfirmationScreenDelegate();
    }

    public interface ITitleScreen
    {
        void HandleTitleScreenDelegate();
    }
}
