/*
 * Lets a document load itself from and save itself to a stream.
 */
using System.IO;

namespace BrileTor.ApplicationFramework.Documents
{
	public interface IDocumentStorage
	{
		void Load(Stream source);
		void Save(Stream destination);
	}
}
