using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;

using CalroTro.Core.IO;

namespace CalroTro.Core.Serialization
{
	/// <summary>
	/// Jsonのシリアライザ
	/// </summary>
	public class JsonSerializer
	{
		/// <summary>
		/// json文字列をファイルに吐く(UTF-8)
		/// </summary>
		/// <param name="JsonName"></param>
		/// <param name="Graph"></param>
		/// <param name="GraphType"></param>
		public static void Write(string JsonName, Object Graph, Type GraphType)
		{
			using (AsciiFileWriter writer = new AsciiFileWriter(JsonName, Encoding.UTF8, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				// FileMode.Create truncates an existing file before the JSON is written.
				writer.StreamWriter.Write(ToJsonString(Graph, GraphType));
			}
		}

		/// <summary>
		/// 引数のオブジェクトかデータコントラクトでコーティングされたデータコントラクトのJsonの文字列を返す
		/// </summary>
		/// <param name="Graph">オブジェクト</param>
		/// <param name="GraphType">オブジェクトの型</param>
		/// <returns></returns>
		public static string ToJsonString(Object Graph, Type GraphType)
		{
			string str = string.Empty;

			DataContractJsonSerializer serializer = new DataContractJsonSerializer(GraphType);

			using (MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, Graph);
				// DataContractJsonSerializer writes UTF-8 bytes, so they are decoded as UTF-8 to
				// match.
				str = Encoding.UTF8.GetString(stream.ToArray());
			}
			return str;
		}

		/// <summary>
		/// json文字列からオブジェクトを作る
		/// </summary>
		/// <param name="JsonName"></param>
		/// <param name="GraphType"></param>
		/// <returns></returns>
		public static object Read(string JsonName, Type GraphType)
		{
			Object obj = null;
			// The file must already exist because FileMode.Open is used.
			using (AsciiFileReader reader = new AsciiFileReader(JsonName, Encoding.UTF8, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				obj = FromJsonString( reader.StreamReader.ReadToEnd(), GraphType);
			}
			return obj;
		}

		/// <summary>
		/// json文字列からオブジェクトを作る
		/// </summary>
		/// <param name="Json"></param>
		/// <param name="GraphType"></param>
		/// <returns></returns>
		public static object FromJsonString(string Json, Type GraphType)
		{
			Object obj = null;
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(GraphType);

			// 読み込んだ文字列からMemoryStreamを作成
			using (MemoryStream stream = new MemoryStream())
			{
				// The string is encoded back to UTF-8, and the stream is rewound before reading
				// because writing left the position at the end.
				byte[] data = Encoding.UTF8.GetBytes(Json);
				stream.Write(data, 0, data.Length);
				stream.Seek(0, SeekOrigin.Begin);

				// MemoryStreamの内容からオブジェクトを復元
				obj = serializer.ReadObject(stream);
			}		

			return obj;
		}
	}
}
