/// <summary>
/// The kinds of resource that ResourcesDownloader gets.
/// </summary>
public enum EResourceType
{
	texture
}
