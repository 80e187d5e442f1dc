/*
 * Fill state for a drawn note: green Correct, red Wrong, black None.
 */
namespace SightReader
{
	public enum NoteMode
	{
		Correct = 0,
		Wrong = 1,
		None = 2,
	}
}
