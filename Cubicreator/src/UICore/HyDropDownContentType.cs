namespace Cubicreator.UICore
{
    /// <summary>
    /// Selects which content a toolbar drop-down shows.
    /// </summary>
    public enum HyDropDownContentType
    {
        DROP_DOWN_CONTENT_VIEW_MODE,    // 뷰 모드 // left right rear front top bottom + (지지대 에딧 모드 display control)
        DROP_DOWN_CONTENT_VIEW_TYPE     // 뷰 타입 // fit 
    }
}
