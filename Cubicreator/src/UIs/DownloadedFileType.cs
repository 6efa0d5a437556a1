namespace Cubicreator.UIs
{
	/// <summary>
	/// 다운로드한 파일의 형식.
	/// </summary>
	public enum DownloadedFileType
	{
		/// <summary>
		/// 파일을 찾을 수 없음.
		/// </summary>
		NONE,
		/// <summary>
		/// NONE means no file was found; UNKNOWN means a file whose type was not recognised.
		/// </summary>
		RAR, 
        ZIP,
        TAR,
		GZIP, 
        STL,
		OBJ, 
        HVS,
        UNKNOWN
	}
}
