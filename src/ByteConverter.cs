using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;


/// <summary>
/// Classe permetant la conversion d'un object C# en byte[] et inversement.
/// via l'usage de flux de donnée Binaire et de la sérialization/dé-serialization.
/// Rappel, le système doit avoir la classe sérialiser dans son project, qu'importe le runtime concerné.
/// </summary>
public class ByteConverter
{

    /// <summary>
    /// Serialisation d'un C# Object en byte[].
    /// </summary>
    /// <param name="obj">L'object a transformer en byte[].</param>
    /// <returns>Un tableau de byte représantant l'objet sérialiser.</returns>
    public static byte[] ObjectToByteArray(object obj)
    {
        // A null object gives null rather than an empty array, so callers must test for null
        // before using the result.
        if (obj == null)
            return null;

        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();
        bf.Serialize(ms, obj);

        return ms.ToArray();
    }

    /// <summary>
    /// Déserialisation d'un tableau de byte en un C# Object
    /// </summary>
    /// <typeparam name="T">Le type qui doit être généré à l'arrivé.</typeparam>
    /// <param name="arrBytes">Le tableau de bytes a convertir.</param>
    /// <returns>Un object de type T contenant les données du tableau de byte.</returns>
    public static T ByteArrayToObject<T>(byte[] arrBytes)
    {
        if (arrBytes == null)
            return default(T);

        MemoryStream memStream = new MemoryStream();
        BinaryFormatter binForm = new BinaryFormatter();
        memStream.Write(arrBytes, 0, arrBytes.Length);
        // Write leaves the stream position at the end, so it must be rewound or Deserialize would
        // start reading past the data.
        memStream.Seek(0, SeekOrigin.Begin);
        T obj = (T)binForm.Deserialize(memStream);

        return obj;
    }

}
