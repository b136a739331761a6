public partial class SlotGenerator
{
	public static global::Owner Owner = new global::Owner();

	/// <summary>
	/// Set by the blob when it wakes.
	/// </summary>
	public static Stars.Blob blob;
}
