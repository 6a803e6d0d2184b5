/// <summary>
/// Import and export operations, each returning a boolean result.
/// </summary>
public interface IXMLImport
{
	bool Import();

	bool Export();
}
