using System;

namespace Dradenia.Math
{
    public partial class BaseTool : ʋʍʋʍʌʊʋʌʌʊʊʋʋʍʌʋʊʋʍʌʋʌʋ
    {
        // The codec's state under the names this copy uses.
        const Byte MAXBITS = 29;
        ʍʊʋʋʍʍʊʌʊʊʋʌʊʍʊʊʌʍʌʋʌʋʌ[] arr { get { return ʌʋʊʊʌʍʊʋʊʍʍʌʊʊʊʋʍʍʊʊʋʌʊ; } }
        UInt16[] Leafs { get { return ʌʊʌʋʍʊʋʌʊʊʍʍʊʍʋʍʌʋʍʍʋʌʍ; } }
        Byte[] LeafBits { get { return ʊʊʊʌʌʍʍʊʋʌʋʊʍʋʊʍʋʌʊʊʍʍʍ; } }
        UInt16 EXIT { get { return ʋʌʊʍʌʋʋʌʊʍʌʊʋʋʍʍʍʊʋʋʊʋʋ; } }
        Byte latestCode { get { return ʌʍʌʊʊʊʊʊʊʌʋʌʍʊʋʍʊʋʍʍʋʌʋ; } set { ʌʍʌʊʊʊʊʊʊʌʋʌʍʊʋʍʊʋʍʍʋʌʋ = value; } }
        float outValue { get { return ʌʋʌʋʊʌʊʋʋʍʍʍʊʊʊʊʌʌʍʊʌʌʌ; } set { ʌʋʌʋʊʌʊʋʋʍʍʍʊʊʊʊʌʌʍʊʌʌʌ = value; } }
        float preLogOutValue { get { return ʊʌʍʋʋʋʋʋʌʍʌʋʋʍʌʌʋʊʍʌʌʍʍ; } set { ʊʌʍʋʋʋʋʋʌʍʌʋʋʍʌʌʋʊʍʌʌʍʍ = value; } }
        private bool PostCalc(Byte symbol, UInt16 node) { return ʋʊʌʋʊʊʌʊʊʍʊʋʋʍʌʋʍʍʍʍʍʌʋ(symbol, node); }

        /// <summary>
        /// 压缩辅助函数
        /// </summary>
        public Boolean Compress(Byte[] data, UInt16 length,
            ref Byte[] compressedData, ref UInt16 compressedDataLength)
        {
            UInt16 C;
            Byte b;
            Int32 codeLength;
            UInt16 code;
            UInt32 compressedLength = 1; //长度头
            Byte nextTreshold = 1;
            Int32 dataIndex = 0;
            // Byte 0 starts with bit 0 set as a header bit, so code bits are packed from bit 1 and
            // compressedLength starts at 1.
            compressedData[dataIndex] = 1;//默认从0开始
            // The loop starts at index 0, so every byte is encoded, and a length of 0
            // writes no codes.
            for (UInt16 i = 0; i < length; i++)
            {
                codeLength = 0;
                code = EXIT;

                b = data[i];
                // A Leafs entry of 0 means the byte has no code, so code stays EXIT and the raw
                // byte is escaped below.
                if (this.Leafs[b] > 0)
                {
                    code = this.Leafs[b];
                }

                C = code;

                // Walk from the leaf up to the root (index 0), storing 0 for a left child and 1
                // for a right child. The bits come out leaf-first.
                while (C != 0)
                {
                    if (this.arr[this.arr[C].Parent].Left == C)
                    {
                        this.LeafBits[codeLength] = 0x00;
                    }
                    else
                    {
                        this.LeafBits[codeLength] = 0x01;
                    }
                    codeLength++;
                    C = this.arr[C].Parent;
                }
                if (codeLength > latestCode)
                {
                    if (latestCode > MAXBITS)
                    {
                        throw new ArgumentOutOfRangeException("name");
                    }
                    latestCode = (Byte)codeLength;
                }
                // Write the bits in reverse so the root-side bit goes out first.
                for (Int32 j = codeLength - 1; j >= 0; --j)
                {
                    compressedData[dataIndex] =
                        (Byte)((Byte)(compressedData[dataIndex])
                        | this.LeafBits[j] << nextTreshold);
                    compressedLength += 1;
                    nextTreshold += 1;

                    // Check for room before moving to the next byte. The new byte is zeroed
                    // because bits are ORed into it.
                    if (nextTreshold == 8)
                    {
                        nextTreshold = 0;
                        if ((compressedLength / 8) >= compressedDataLength)
                            return false;//溢出
                        dataIndex += 1;
                        compressedData[dataIndex] = 0x00;
                    }
                }
                if (code == EXIT)
                {
                    compressedLength += 8;//8bits
                    if ((compressedLength / 8) >= compressedDataLength)
                        return false;
                    if (nextTreshold == 0)
                    {
                        compressedData[dataIndex] = b;
                        dataIndex++;
                        compressedData[dataIndex] = 0x00;
                    }
                    else
                    {
                        compressedData[dataIndex] |= (Byte)(b << (Byte)(compressedLength % 8));
                        dataIndex += 1;
                        compressedData[dataIndex] = (Byte)(b >> (Byte)(8 - compressedLength % 8));
                    }
                }
                // Stop early when PostCalc rejects this byte.
                if (!this.PostCalc(b, code))
                {
                    return false;
                }
            }

            // Pad the open byte with EXIT code bits. The padding stops as soon as the byte is
            // full, so the code may be cut short.
            if (nextTreshold != 0)
            {
                codeLength = 0;
                C = EXIT;
                while (C != 0)
                {
                    if (this.arr[this.arr[C].Parent].Left == C)
                    {
                        this.LeafBits[codeLength] = 0x00;
                    }
                    else
                    {
                        this.LeafBits[codeLength] = 0x01;
                    }
                    codeLength++;
                    C = this.arr[C].Parent;
                }

                for (Int32 j = codeLength - 1; j >= 0; --j)
                {
                    compressedData[dataIndex] =
                        (Byte)((Byte)(compressedData[dataIndex])
                        | LeafBits[j] << nextTreshold);
                    compressedLength++;
                    nextTreshold++;
                    if (nextTreshold == 8)
                    {
                        nextTreshold = 0;
                        break;
                    }
                }
                if (nextTreshold != 0)
                {
                    compressedLength += (UInt32)(8 - nextTreshold);
                }
            }

            compressedDataLength = (UInt16)(compressedLength / 8);
            this.outValue += length;
            this.preLogOutValue += compressedDataLength;
            // Once outValue passes 889, both running totals are scaled down.
            if (this.outValue > 889f)
            {
                this.outValue /= 1722f;
                this.preLogOutValue /= 1276f;
            }

            return true;
        }
    }
}
