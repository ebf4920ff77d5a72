using System;

namespace com.quavanex.enovtranslationservices.comp
{
	// The compressed form both halves share: "HUF", the number of leaves on two bytes (high byte
	// first), each leaf as its byte and its code width (depth-first, child0 first), the code bits
	// from the most significant bit of each byte, then the last byte and its count of unused bits.

	public partial class HuffmanDecoder
	{
		/// <summary>Reads the leaf list and rebuilds the code tree, each leaf at the leftmost free place of its depth.</summary>
		private int buildTree(java.io.InputStream input)
		{
			int nbNodes = (input.read() << 8) | input.read();
			for (int i = 0; i < nbNodes; i++)
			{
				System.SByte id = (System.SByte) input.read();
				int width = input.read();
				HuffmanNode node = getNextEmptyNodeForLevel(root, width);
				node.setId(id);
				node.setBinaryValue(new HuffmanByte(0, width));
			}
			return nbNodes;
		}
	}

	public partial class HuffmanEncoder
	{
		/// <summary>Gives each leaf its code: child0 appends a 0 bit, child1 a 1 bit.</summary>
		private void buildDictionary(HuffmanNode node, int value, int width)
		{
			if (node == null)
				return;
			if (!node.hasChildren())
			{
				node.setBinaryValue(new HuffmanByte(value, width));
				return;
			}
			buildDictionary(node.getChild0(), value << 1, width + 1);
			buildDictionary(node.getChild1(), (value << 1) | 1, width + 1);
		}

		private void encode(java.io.InputStream input, java.io.OutputStream output, long dataLength)
		{
			HuffmanByte[] codes = new HuffmanByte[256];
			for (int i = 0; i < freqTable.Length; i++)
				if (freqTable[i].getBinaryValue() != null)
					codes[freqTable[i].getId() & 255] = freqTable[i].getBinaryValue();

			output.write('H');
			output.write('U');
			output.write('F');
			output.write(nbBytes >> 8);
			output.write(nbBytes & 255);
			encodeTree(root, output, 0);

			java.io.ByteArrayOutputStream bits = new java.io.ByteArrayOutputStream();
			int current = 0, used = 0;
			System.SByte[] data = new System.SByte[bufferSize];
			long length = 0;
			while (length < dataLength)
			{
				int n = input.read(data, 0, data.Length);
				if (n <= 0)
					break;
				length += n;
				for (int i = 0; i < n; i++)
				{
					HuffmanByte code = codes[data[i] & 255];
					for (int b = code.getWidth() - 1; b >= 0; b--)
					{
						current = (current << 1) | ((code.getValue() >> b) & 1);
						if (++used == 8)
						{
							bits.write(current);
							current = 0;
							used = 0;
						}
					}
				}
			}
			System.SByte[] full = bits.toByteArray();
			if (used == 0 && full.Length > 0)
			{
				output.write(full, 0, full.Length - 1);
				output.write(full[full.Length - 1]);
				output.write(0);
			}
			else
			{
				output.write(full, 0, full.Length);
				output.write(current << (8 - used));
				output.write(8 - used);
			}
		}
	}
}
