namespace Cubicreator.UIs
{
	/// <summary>
	/// Cubicreator 클라우드 시스템을 이벤트 핸들링 할 수 있는 인터페이스.
	/// </summary>
	public interface ICubicreatorCloudHandler
	{
		/// <summary>
		/// Display name of the cloud service.
		/// </summary>
		string CloudName { get; set; }
		/// <summary>
		/// 사용하는 클라우드의 URL.
		/// </summary>
		string SiteURL { get; set; }

		/// <summary>
		/// 클라우드에 불러오기.
		/// </summary>
		string DownloadURL { get; set; }

		/// <summary>
		/// 클라우드의 파일 이름.
		/// </summary>
		string FileName { get; set; }

		/// <summary>
		/// 클라우드 사이트 이동.
		/// </summary>
		string Navigating(string strUrl);

		/// <summary>
		/// 클라우드의 새로운 윈도우 생성.
		/// </summary>
		string NewWindow();
	}
}
