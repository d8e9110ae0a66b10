namespace VELTEVIA.DataAccess.NativeModule
{
	/// <summary>
	/// Tells the user how an import went.
	/// </summary>
	public interface IShowTaskDialogs
	{
		void ShowSuccess(string msg);

		void ShowProblem(string msg);
	}
}
