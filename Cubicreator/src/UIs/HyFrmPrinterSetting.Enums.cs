using System.IO.Ports;
using System.Drawing.Printing;
using System.Windows.Forms;
using Cubicreator.UICore;

namespace Cubicreator.UIs
{
    /// <summary>
    /// 링크 프린터 조형출력 화면 폼
    /// </summary>
    public partial class HyFrmPrinterSetting : Form, IHyFormEditor
    {
        #region 열거자
        /// <summary>
        /// 속도 라디오 버튼 타입
        /// 라디오버튼 생성할때 이 enum 순서대로 생성해 주세요
        /// </summary>
        private enum InfillType
        {
            /// <summary>
            /// Member values are the infill percentages themselves, so casting a member to int
            /// gives the density directly, e.g. Medium gives 50.
            /// </summary>
            Solid = 100,
            Medium = 50,
            Lite = 10,
            None = 0
        }

        /// <summary>
        /// 속도 라디오 버튼 타입 2
        /// 위 순수하게 머트리얼 인필만 조정할 수 있는 인필 + 프린트 상태에 따라 인필을 조정할 수 있는 인필 밀도
        /// 라디오버튼 생성할때 이 enum 순서대로 생성해 주세요
        /// </summary>
        public enum RADIO_GROUP_TYPE
        {
            /// <summary>
            /// Members take the default values 0, 1, 2, so existing code that stores or compares
            /// them as integers depends on this order.
            /// </summary>
            INFILL, // 이거는 사용자가 원하는 인필이고
            SPEED, // 이거는 프린팅 상태에 따라 인필을 조정할 수 있는 인필
            COOL
        }

        /// <summary>
        /// 팬 속도 라디오 버튼 타입
        /// 라디오버튼 생성할때 이 enum 순서대로 생성해 주세요
        /// </summary>
        private enum FanSpeedType
        {
            /// <summary>
            /// Member values are fan power percentages; Fast (100) is full power.
            /// </summary>
            Low = 50,
            Medium = 80,
            Fast = 100
        }

        /// <summary>
        /// NONE is 0, so a field of this type that was never assigned reads as NONE.
        /// </summary>
        private enum CHANGED_VALUE_TYPE
        {
            NONE, // 공백상태
            MATERIAL_CHANGED, // 머트리얼이 바뀌었을 때
            QUICKSETTING_CHANGED, // 퀵세팅이 바뀌었을 때
            CLEAR_TITLE_COLOR
        }

        /// <summary>
        /// 포트 연결 종류
        /// </summary>
        private enum HyPortErrorType
        {
            /// <summary>
            /// PORT_ERROR_NO is 0, so an unset value of this type means no error.
            /// </summary>
            PORT_ERROR_NO, // 에러가 발생하지 않음
            PORT_ERROR_INVALID_DEVICE, // 3D Printer가 아닌 Arduino 디바이스를 오픈하려는 시도가 있었음
            PORT_ERROR_NOT_CONNECT, // Arduino 디바이스가 연결되지 않음
            PORT_ERROR_BUSY // 현재 사용중이거나 (이미 C# 프로그램에서 오픈됨, 다른 프로세스가 오픈을 시도함) 접근이 거부됨 (시스템에서 인식할 수도 없고 접근할 수 도 없음)
        }
        #endregion 
    }
}
