namespace Cubicreator.UICore
{
    /// <summary>
    /// Slave클래스가 Host와 연결되어 있다면 구현해야 하는 인터페이스.
    /// </summary>
    public interface IHyProperty
    {
        /// <summary>
        /// Implemented by components connected to a host.
        /// </summary>
        void SetPropertyState(bool bState);
        void OnExtendableClicked();
    }
}
