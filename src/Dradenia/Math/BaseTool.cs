/*
 * Compresses a byte buffer with an adaptive Huffman tree inherited from AdaptiveHuffmanCodec,
 * writing bits into each output byte from its low bit upward. For each input byte it uses the
 * byte's leaf, or the escape node if the byte has no leaf yet. It walks from that node to the root
 * to build the code, writes the code, and after an escape also writes the raw byte. It then calls
 * UpdateTree, so the tree, symbolLeaves and the running totals carry over between calls. The
 * method returns false when the output capacity in compressedDataLength is reached or UpdateTree
 * refuses the byte; otherwise compressedDataLength returns the bytes written.
 */
using System;

namespace Dradenia.Math
{
    public partial class BaseTool : AdaptiveHuffmanCodec
    {
        const Byte MAXBITS = 29;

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
            // Bit 0 of the first byte is a set marker, so writing starts at bit 1 and
            // compressedLength starts at 1.
            compressedData[dataIndex] = 1;//默认从0开始
            // The loop starts at index 0, so every byte is encoded, and a length of 0
            // writes no codes.
            for (UInt16 i = 0; i < length; i++)
            {
                codeLength = 0;
                code = escapeNode;

                b = data[i];
                if (this.symbolLeaves[b] > 0)
                {
                    code = this.symbolLeaves[b];
                }

                C = code;

                // Climbs from the node to the root, which is index 0, so codeBits holds the path
                // leaf-first; for example a node reached by going left then right gives codeBits
                // [1,0].
                while (C != 0)
                {
                    if (this.tree[this.tree[C].Parent].Left == C)
                    {
                        this.codeBits[codeLength] = 0x00;
                    }
                    else
                    {
                        this.codeBits[codeLength] = 0x01;
                    }
                    codeLength++;
                    C = this.tree[C].Parent;
                }
                if (codeLength > maxCodeLength)
                {
                    if (maxCodeLength > MAXBITS)
                    {
                        throw new ArgumentOutOfRangeException("name");
                    }
                    maxCodeLength = (Byte)codeLength;
                }
                // Emits codeBits in reverse, root-first; the [1,0] example writes 0, then 1.
                for (Int32 j = codeLength - 1; j >= 0; --j)
                {
                    compressedData[dataIndex] =
                        (Byte)(compressedData[dataIndex]
                        | this.codeBits[j] << nextTreshold);
                    compressedLength += 1;
                    nextTreshold += 1;

                    if (nextTreshold == 8)
                    {
                        nextTreshold = 0;
                        // compressedLength/8 counts the bytes already filled; this stops the
                        // method before dataIndex moves past the caller's capacity.
                        if ((compressedLength / 8) >= compressedDataLength)
                            return false;//溢出
                        dataIndex += 1;
                        compressedData[dataIndex] = 0x00;
                    }
                }
                // An unseen byte follows the escape code as 8 literal bits.
                if (code == escapeNode)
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
                        // The writing position here equals nextTreshold, since both counters
                        // started at 1; with 3 its low 5 bits fill bits 3 to 7 and its high 3 bits
                        // start the next byte.
                        compressedData[dataIndex] |= (Byte)(b << (Byte)(compressedLength % 8));
                        dataIndex += 1;
                        compressedData[dataIndex] = (Byte)(b >> (Byte)(8 - compressedLength % 8));
                    }
                }
                // Stop early when the tree update rejects this byte.
                if (!this.UpdateTree(b, code))
                {
                    return false;
                }
            }

            // A partial last byte is filled with the leading bits of the escape code, stopping
            // once the byte is full.
            if (nextTreshold != 0)
            {
                codeLength = 0;
                C = escapeNode;
                while (C != 0)
                {
                    if (this.tree[this.tree[C].Parent].Left == C)
                    {
                        this.codeBits[codeLength] = 0x00;
                    }
                    else
                    {
                        this.codeBits[codeLength] = 0x01;
                    }
                    codeLength++;
                    C = this.tree[C].Parent;
                }

                for (Int32 j = codeLength - 1; j >= 0; --j)
                {
                    compressedData[dataIndex] =
                        (Byte)(compressedData[dataIndex]
                        | codeBits[j] << nextTreshold);
                    compressedLength++;
                    nextTreshold++;
                    if (nextTreshold == 8)
                    {
                        nextTreshold = 0;
                        break;
                    }
                }
                // Any bits still unfilled are counted as zeros, so compressedLength is a whole
                // number of bytes before the division below.
                if (nextTreshold != 0)
                {
                    compressedLength += (UInt32)(8 - nextTreshold);
                }
            }

            compressedDataLength = (UInt16)(compressedLength / 8);
            this.totalIn += length;
            this.totalOut += compressedDataLength;
            if (this.totalIn > 889f)
            {
                this.totalIn /= 1722f;
                this.totalOut /= 1276f;
            }

            return true;
        }
    }
}
