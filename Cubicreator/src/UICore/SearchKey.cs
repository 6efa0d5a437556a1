using System;

namespace Cubicreator.UICore
{
    /// <summary>
    /// AND 검색, OR검색 시 Column의 이름과 Column에 입력될 값을 설정하기 위함
    /// </summary>
    public class SearchKey
    {
        #region 클래스 내부 멤버 변수

        // 변수의 이름
        private string m_strKeyName = string.Empty;

        // 해당 변수의 값
        private object m_Value;

        #endregion

        #region 클래스 프로퍼티

        /// <summary>
        /// 키의 이름
        /// </summary>
        public string KeyName
        {
            get { return m_strKeyName; }
            set { m_strKeyName = value; }
        }

        /// <summary>
        /// 키에 설정할 값
        /// </summary>
        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        #endregion

        #region 클래스 메서드

        /// <summary>
        /// 값 형식 반환
        /// </summary>
        /// <returns>설정된 값의 형식</returns>
        public Type GetValueType()
        {
            // Throws when Value is null.
            return m_Value.GetType();
        }

        #endregion

        #region 클래스 생성자
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public SearchKey() { }

        /// <summary>
        /// 키 이름과 값을 지정하는 생성자
        /// </summary>
        public SearchKey(string strKeyName, object value)
        {
            m_strKeyName = strKeyName;
            m_Value = value;
        }

        #endregion

        #region 숫자형인지 판단하는 함수
        /// <summary>
        /// SearchKey가 가질 수 있는 값이 숫자형인지를 확인하는 함수
        /// </summary>
        /// <returns>숫자형이면 true 아니면 false</returns>
        public bool IsNumeric()
        {
            if (m_Value.GetType() == typeof(Int32)) return true;
            if (m_Value.GetType() == typeof(UInt32)) return true;
            if (m_Value.GetType() == typeof(UInt16)) return true;
            if (m_Value.GetType() == typeof(UInt32)) return true;
            if (m_Value.GetType() == typeof(UInt64)) return true;
            if (m_Value.GetType() == typeof(Int16)) return true;
            if (m_Value.GetType() == typeof(Int32)) return true;
            if (m_Value.GetType() == typeof(Int64)) return true;
            if (m_Value.GetType() == typeof(float)) return true;
            if (m_Value.GetType() == typeof(double)) return true;
            if (m_Value.GetType() == typeof(Int16)) return true;
            if (m_Value.GetType() == typeof(Int64)) return true;
            if (m_Value.GetType() == typeof(float)) return true;
            return false;
        }

        /// <summary>
        /// SearchKey가 가질 수 있는 값이 문자인지를 확인하는 함수
        /// </summary>
        /// <returns>문자형이면 true 아니면 false</returns>
        public bool IsStringValue()
        {
            if (m_Value.GetType() == typeof(string)) return true;
            if (m_Value.GetType() == typeof(String)) return true;
            return false;
        }
        #endregion
    }
}
