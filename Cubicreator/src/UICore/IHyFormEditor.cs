namespace Cubicreator.UICore
{
    /// <summary>
    /// Contract for editor forms that receive host commands and language and theme changes.
    /// </summary>
    public interface IHyFormEditor
    {
        /// <summary>
        /// Slave클래스가 Host의 명령을 받아 동작하는 인터페이스
        /// </summary>
        void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs);



        // FormEditor의 외부에서 UpdateStatus를 호출해야 할 필요는 없다. 
        
        /// <summary>
        /// 더 사용하진 않을지 모르겠다만 일단 그대로 둔다.
        /// </summary>
        void UpdateLanguage(HyLanguageType eLanguage);
        void RefreshStatus();
        /// <summary>
        /// Register and UnRegisterEditor are expected to be called in pairs.
        /// </summary>
        void RegisterEditor();
        void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType rTheme);
        void UnRegisterEditor();
    }
}
