/*
 * Reads and writes a CBOR value that is either a single byte string or a definite-length array of
 * byte strings, and maps it onto ArrayOrSingle with SingleValue or ArrayValues filled. Deserialize
 * branches on the reader's current data item type, and Serialize mirrors that by checking which of
 * the two properties is set.
 */
using System;
using System.Collections.Generic;
using Common.Cbor.ModelConfiguration;
using Dahomey.Cbor.Serialization;

namespace Common.Iso18013.COSE;

public class ArrayOrSingleByteArrayCborConfig : ICustomCborConfiguration<ArrayOrSingle<byte[]>>
{
    public ArrayOrSingle<byte[]> Deserialize(ref CborReader cborReader)
    {
        var currentDataItemType = cborReader.GetCurrentDataItemType();

        if (currentDataItemType == CborDataItemType.DefiniteLengthArray)
        {
            var items = new List<byte[]>();
            cborReader.ReadBeginArray();

            var size = cborReader.ReadSize();

            // For a size of zero the array header has already been consumed, and the result has
            // both SingleValue and ArrayValues null.
            if (size < 1)
            {
                return new ArrayOrSingle<byte[]>();
            }
            
            // Reads exactly size byte strings, in order, into ArrayValues.
            for (var i = 0; i < size; i++)
            {
                var item = cborReader.ReadByteString();
                items.Add(item.ToArray());
            }

            return new ArrayOrSingle<byte[]>
            {
                ArrayValues = items
            };
        }

        if (currentDataItemType == CborDataItemType.ByteString)
        {
            var item = cborReader.ReadByteString();

            return new ArrayOrSingle<byte[]>
            {
                SingleValue = item.ToArray()
            };
        }

        // Any other item type, such as a text string, a map or an indefinite-length array, ends in
        // this exception.
        throw new NotSupportedException($"Can't read: {currentDataItemType}");
    }

    public void Serialize(ref CborWriter writer, ArrayOrSingle<byte[]> target)
    {
        // With neither value set, an empty byte string is written, so an empty ArrayOrSingle read
        // back comes through the ByteString branch as a zero-length SingleValue rather than as
        // nulls.
        if (target.SingleValue is null && target.ArrayValues is null)
        {
            writer.WriteByteString(Array.Empty<byte>());
            return;
        }
        
        // SingleValue takes precedence, so if both are set, ArrayValues is not written.
        if (target.SingleValue is not null)
        {
            writer.WriteByteString(target.SingleValue);
            return;
        }

        if (target.ArrayValues is not null)
        {
            writer.WriteBeginArray(target.ArrayValues.Count);

            foreach (var value in target.ArrayValues)
            {
                writer.WriteByteString(value);
            }
            
            return;
        }

        throw new NotSupportedException();
    }
}
