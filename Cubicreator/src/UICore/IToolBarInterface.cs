using System;
using System.ComponentModel;
using System.Windows.Forms;

using Velvovik;
using Cubicreator.Engine3D.Model3D;
using Cubicreator.UICore;

namespace Cubicreator.UICore
{
    /// <summary>
    /// Contract for the toolbar that mirrors the program state in its icons and text menu.
    /// </summary>
    public interface IToolBarInterface
    {
        /// <summary>
        /// ToolBar 언어 설정
        /// </summary>
        /// <param name="eLanguage">언어타입</param>
        void UpdateLanguage(HyLanguageType eLanguage);

        /// <summary>
        /// ToolBar의 Theme설정
        /// </summary>
        /// <param name="eTheme">Theme</param>
        void UpdateTheme(Velvovik.WinFormsUI.Profile.HyMiretoConstant.HyThemeType eTheme);

        /// <summary>
        /// Form에 속해 있는 버튼의 컨테이너에서 버튼을 찾아 리턴한다.
        /// 만약 버튼을 찾지 못했다면 null을 리턴한다.
        /// </summary>
        /// <param name="eButtonAction">버튼 액션 타입</param>
        /// <returns>FormEditor에서 찾은 버튼</returns>
        HyObject FindButton(HyButtonAction eButtonAction);

        /// <summary>
        /// 주어진 문자열에 T_{enum name}로 시작하는 Text메뉴 아이템을 찾아 리턴한다.
        /// </summary>
        Component FindTextMenuItem(string strControlEnumType);


        /// <summary>
        /// 텍스트 메뉴를 뷰 모드에 관련해서 체크를 설정한다.
        /// </summary>
        void UpdateTextMenuCheckStatus(string strControlEnumType);


        /// <summary>
        /// OpenGL의 자동 회전과 관련 설정된 여부에 따라 카메라 아이콘을 업데이트 한다.
        /// </summary>
        void UpdateCameraIcon();


        /// <summary>
        /// Undo와 Redo 카운트에 따라 아이콘의 이미지 상태를 업데이트 한다.
        /// </summary>
        void UpdateHistoryIcon(int nUndoCount, int nRedoCount);


        /// <summary>
        /// 아이콘의 상태를 업데이트 한다.
        /// </summary>
        void UpdateIcon(HyButtonAction eButtonAction);


        /// <summary>
        /// 모델 상태가 바뀌었을 때 바뀌어야 하는 아이콘을 모두 업데이트 한다.
        /// </summary>
        void UpdateContent();


        /// <summary>
        /// Mode가 바뀌었을 때 바뀌어야 하는 아이콘을 업데이트 한다.
        /// </summary>
        void UpdateIconByDrawMode(Hy3DDrawMode DrawMode);


        /// <summary>
        /// 모델 상태가 바뀌었을 때 바뀌어야 하는 아이콘을 모두 새로고침 한다.
        /// </summary>
        void RefreshContent();


        /// <summary>
        /// 버튼에 MouseDown, MouseUp, MouseMove 등과 같은 사용자 입력을 동기화 하는 메쏘드 이다.
        /// 버튼이 처리하지 않은 이벤트는 false로 리턴 된다.
        /// </summary>
        /// <param name="eState">입력의 상태</param>
        /// <param name="nPosX">terminal에 대한 x좌표</param>
        /// <param name="nPosY">terminal에 대한 y좌표</param>
        /// <returns>동기화 이벤트 처리여부</returns>
        bool DoTouchEventSync(HyTouchState eState, int nPosX, int nPosY);


        /// <summary>
        /// bDirty reports whether the change leaves unsaved edits.
        /// </summary>
        void DoPrepertyChanged(object sender, string name, Type oType, object oValue, bool bDirty);

        /// <summary>
        /// 메뉴 UI를 프로그램 동작 상태에 따라 변경 시켜준다.
        /// </summary>
        void UpdateTextMenu(HyMenuMode _menumode);

        /// <summary>
        /// 최근 불러운 파일을 File 메뉴의 서브메뉴에 업데이트 시켜준다.
        /// </summary>
        /// <param name="_addedFile">메뉴에 추가되어야 할 경로</param>
        void UpdateRecentFiles(string _addedFile);
    }
}
