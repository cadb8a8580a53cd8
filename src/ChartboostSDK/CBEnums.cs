/*
 * Enumerations for level kinds, status-bar handling and reasons a click can fail.
 */
namespace ChartboostSDK
{
    public enum CBLevelType
    {
        /// <summary>
        /// Numbering starts at 1, so CHARACTER_LEVEL is 3 and OTHER_NONSEQUENTIAL is 5.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL
    }
    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect
    }
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }
}
