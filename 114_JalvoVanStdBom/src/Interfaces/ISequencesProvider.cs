using System;
using JalvoVan.Std.Data.Interfaces;
namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Entity that provides access to system sequences
	/// </summary>
	public interface ISequencesProvider
	{
		/// <summary>
		/// Gets sequcens of the system in array form
		/// </summary>
		/// <returns>Array of sequence name</returns>
		string[] GetSequencesAsStringArray();

		/// <summary>
		/// Get sequence interface of the system sequences.
		/// </summary>
		/// <returns></returns>
		ISequences GetSequences();

	}
}
