namespace Common
{
	/// <summary>
	/// The report designer that opens the query builder; it implements this to hand itself on.
	/// </summary>
	public interface IDesignerForm
	{
	}
}
