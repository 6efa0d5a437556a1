using OpenTK;
using System.Windows.Forms;

namespace Cubicreator.UICore
{
    public enum Hy3DDrawMode
    {
        /// <summary>
        /// 0xF000 is added to modes where the model cannot be edited, so (mode &amp; 0xF000) != 0
        /// tests for that; e.g. SLICE is 0xF002. ALL, MODEL, SHADED_EDGE and SHADED_POINT do not
        /// carry it.
        /// </summary>
        DRAW_MODE_NO_EDITABLE_FLAG = 0xF000,	//< 수정할 수 없는 플래그 영역
        DRAW_MODE_ALL = 0,	//< 모두 그리기
        DRAW_MODE_MODEL = 1,	//< Model 영역만
        DRAW_MODE_SLICE = 2 + DRAW_MODE_NO_EDITABLE_FLAG,	//< 모델 영역 및 Slice 영역 그리기
        DRAW_MODE_PRINT = 4 + DRAW_MODE_NO_EDITABLE_FLAG,	//< Model, Slice Layer, Print 영역 그리기
        DRAW_MODE_LAYER_CONTROL = 5 + DRAW_MODE_NO_EDITABLE_FLAG,	//< Layer Control 영역 그리기
        DRAW_MODE_SUPPORT_EDIT = 6 + DRAW_MODE_NO_EDITABLE_FLAG,	//< Support 편집 그리기
        DRAW_MODE_SLICE_MODEL_OVERLAY = 7 + DRAW_MODE_NO_EDITABLE_FLAG,	//< Model Slice Layer 와 Model을 Overlay 하여 그리기
        DRAW_MODE_SHADED_EDGE = 8,	//< Edge 만 그리기
        DRAW_MODE_SHADED_POINT = 9,	//< Vertex 만 그리기

        DRAW_MODE_ORIENT_ON_SURFACE = 10 + DRAW_MODE_NO_EDITABLE_FLAG,// Orient 그리기
        DRAW_MODE_STAGE_EDIT = 11 + DRAW_MODE_NO_EDITABLE_FLAG,// support on stage edit
    }
}
