using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace DortaRex.GalsaNex.Core.CSLACore
{
	/// <summary>
	/// Serialization based deep copy to clone entire graph of objects
	/// </summary>
	internal static class ObjectCloner
	{
		public static object Clone(object obj)
		{
			using (var ms = new MemoryStream(4000))
			{
				var bf = new BinaryFormatter();
				bf.Serialize(ms, obj);
				// Rewind after writing, or Deserialize would start reading at the end of the
				// stream.
				ms.Position = 0;
				return (bf.Deserialize(ms));
			}			
		}
	}
}
