/*
 * Compresses and expands bytes with a Huffman code built from byte frequencies. HuffmanEncoder
 * counts each byte of a file and sorts the 256 frequency nodes. It then repeatedly merges the two
 * rarest nodes under a parent whose frequency is their sum, and encodeTree writes each childless
 * node as an id byte followed by its depth. HuffmanDecoder skips a 3-byte header and rebuilds a
 * tree from the dictionary. It then walks that tree one bit at a time from each byte's high bit,
 * emitting a byte at every leaf and restarting at the root. HuffmanNode serves both sides, and
 * HuffmanNodeComparator orders nodes by ascending frequency for sorting.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.comp
{
	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	/// <summary>
	/// Immutable pair of integers stored as a node's binary value; isLeaf treats any node holding
	/// one as a leaf, and ToString prints it as (value, width).
	/// </summary>
	public class HuffmanByte
	{
		private int value;
		private int width;

		public HuffmanByte (int v, int w)
		{
			value = v;
			width = w;
		}
		#region Methods
		public virtual int getValue()
		{
			return value;
		}

		public virtual int getWidth()
		{
			return width;
		}

		public override System.String ToString()
		{
			return "(" + value + ", " + width + ")";
		}
		#endregion
	}
	#endregion

	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	public partial class HuffmanDecoder
	{
		/// <summary>
		/// Root of the tree rebuilt from the dictionary; every code walk in decode starts and
		/// restarts here.
		/// </summary>
		private HuffmanNode root;
		private int[] keepAllButFirst;
		private int[] keepBit;
		/// <summary>
		/// Chunk size for input reads and for the output buffer; 4096 unless setBufferSize accepts
		/// another value, and read fresh on each decode call.
		/// </summary>
		private int bufferSize;

		#region Methods
		public  HuffmanDecoder()
		{
			
			bufferSize = 4096;
			
			root = new HuffmanNode();
			
			// Entry i holds the low i bits set, that is 2^i − 1: 0, 1, 3, 7, 15 and so on.
			keepAllButFirst = new int[32];
			keepAllButFirst[0] = 0;
			for (int i = 1; i < (keepAllButFirst.Length); i++)
				keepAllButFirst[i] = keepAllButFirst[i - 1] * 2 + 1;
			
			// Entry i holds the single bit i, so keepBit[7] isolates a byte's high bit; decode
			// uses entries 0 to 7 only.
			keepBit = new int[32];
			keepBit[0] = 1;
			for (int i = 1; i < (keepBit.Length); i++)
				keepBit[i] = keepBit[i - 1] * 2;
		}

		public virtual int getBufferSize()
		{
			return bufferSize;
		}

		/// <summary>
		/// Sizes outside 256..32536 are ignored without error and the previous size stays.
		/// </summary>
		public virtual void  setBufferSize(int size)
		{
			if (size <= 32536 && size >= 256)
				bufferSize = size;
		}

		public virtual void  decodeFile(java.io.File inFile, java.io.File outFile)
		{
			// On missing or empty input nothing happens: the output stream is never opened, so
			// outFile is neither created nor truncated.
			if (inFile == null || inFile.length() == 0 || outFile == null)
				return ;
			
			java.io.FileInputStream input = new java.io.FileInputStream(inFile);
			java.io.FileOutputStream output = new java.io.FileOutputStream(outFile);
			// The file length lets decode separate the coded bytes from the dictionary and the
			// trailer.
			decode(input, output, inFile.length());
			input.close();
			output.close();
		}

		public virtual System.String decodeString(System.SByte[] inData)
		{
			// Input of 3 bytes or fewer holds at most the header that decode skips, so no decoding
			// is attempted.
			if (inData == null || inData.Length <= 3)
				return null;
			
			java.io.ByteArrayInputStream input = new java.io.ByteArrayInputStream(inData);
			java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
			decode(input, output, inData.Length);
			input.close();
			output.close();

			return output.ToString();
		}

		private void  decode(java.io.InputStream input, java.io.OutputStream output, long totalDataLength)
		{
			/// Skip the first 3 bytes
			input.skip(3);
			// The count returned here sizes the dictionary in the length calculation below.
			int nbNodes = buildTree(input);
			long length = 0;

			/// The length of the encoded data = total length in bytes of the in file minus
			/// the dictionary (2 bytes per node) and the fixed-size header and trailer
			long processedLength = totalDataLength - nbNodes * 2 - 2 - 2 - 3;
			
			/// Index to the next byte to write to the ouput buffer
			int outPos = 0;
			// currentNode survives across bytes and buffer refills, so a code split over a byte or
			// chunk boundary continues where it stopped.
			HuffmanNode currentNode = root;
			
			/// The buffer for array streams
			System.SByte[] outBuffer = new System.SByte[bufferSize];
			System.SByte[] inBuffer = new System.SByte[bufferSize];
			
			/// The number of bytes read at the current step
			int bytesRead = 0;
			
			while (length < processedLength)
			{
				// Requests at most the remaining coded bytes so the loop never reads into the
				// trailer.
				bytesRead = (int) ((processedLength - length) <= bufferSize?processedLength - length:bufferSize);
				// read may return fewer bytes than requested; length advances by the actual count.
				bytesRead = input.read(inBuffer, 0, bytesRead);
				length += bytesRead;

				/// Loop on all the previously read data
				for (int i = 0; i < bytesRead; i++)
				{
					
					/// Loop on all the bits of the byte
					/// Process the data bit per bit from left to right (i.e. from the 7th bit to the 0th bit)
					for (int bit = 0; bit < 8; bit++)
					{
						// The mask keeps one bit and the shift brings it down to 0 or 1, so 0xA0
						// yields 1, 0, 1, 0, 0, 0, 0, 0 over the eight passes.
						int bitValue = (((inBuffer[i] & 0xFF) & keepBit[7 - bit]) >> (7 - bit));
						HuffmanNode node = null;
						
						/// Read the current bit and go down the tree
						if (bitValue == 0)
						{
							if (currentNode.getChild0() != null)
								node = currentNode.getChild0();
						}
						else if (bitValue == 1)
						{
							if (currentNode.getChild1() != null)
								node = currentNode.getChild1();
						}
						else
						{
							continue;
						}
						
						/// If we have a leaf it means that we had the whole code for the byte
						if (node.isLeaf())
						{
							outBuffer[outPos] = node.getId();
							
							/// flush the buffer to the out file if needed
							if (outPos == bufferSize - 1)
							{
								outPos = 0;
								output.write(outBuffer, 0, outBuffer.Length);
							}
							else
							/// Increment the buffer index if the buffer is not full
								outPos++;
							
							/// Reset the current node at the root
							currentNode = root;
						}
						else
						{
							/// Set the current node as the child we have on the right or left
							currentNode = node;
						}
					}
				}
			}
			
			/// Flush the out buffer to the file if needed
			if (outPos > 0)
			{
				// Only the filled part is copied, so leftover bytes from earlier passes are not
				// written.
				System.SByte[] data = new System.SByte[outPos];
				Array.Copy(outBuffer, 0, data, 0, outPos);
				output.write(data, 0, data.Length);
				outPos = 0;
			}

			// The trailer is read only when the loop consumed exactly the coded length: its first
			// byte holds the final code bits, the second the count of padding bits at the low end.
			if (length == processedLength)
			{
				int temp = input.read();
				int emptyBits = input.read();

				// Only the top 8 − emptyBits bits are walked; with emptyBits 3, bits 7 down to 3
				// are decoded and the 3 low bits ignored.
				for (int bit = 0; bit < 8 - emptyBits; bit++)
				{
					int bitValue = (((temp & 0xFF) & keepBit[7 - bit]) >> (7 - bit));
					HuffmanNode node = null;
						
					/// Read the current bit and go down the tree
					if (bitValue == 0)
					{
						if (currentNode.getChild0() != null)
							node = currentNode.getChild0();
					}
					else if (bitValue == 1)
					{
						if (currentNode.getChild1() != null)
							node = currentNode.getChild1();
					}
					else
					{
						continue;
					}
						
					/// If we have a leaf it means that we had the whole code for the byte
					if (node.isLeaf())
					{
						// Written straight to the stream because the buffer was flushed just
						// above, which keeps the output in order.
						output.write(node.getId());
						/// Reset the current node at the root
						currentNode = root;
					}
					else
					{
						/// Set the current node as the child we have on the right or left
						currentNode = node;
					}
				}
			}
		}

		/// <summary>
		/// Finds, depth-first with child0 before child1, the first free slot exactly subLevel
		/// levels below parent, creating missing nodes on the way. It returns null when none is
		/// found or when parent is a leaf. For an empty parent and subLevel 2 it creates child0,
		/// then child0's child0, and returns the latter.
		/// </summary>
		private HuffmanNode getNextEmptyNodeForLevel(HuffmanNode parent, int subLevel)
		{
			HuffmanNode node = null;
			
			if (parent.isLeaf())
				return null;
			
			if (parent.getChild0() != null)
			{
				if (subLevel != 1)
					node = getNextEmptyNodeForLevel(parent.getChild0(), subLevel - 1);
				if (node != null)
					return node;
			}
			else
			{
				HuffmanNode newNode = new HuffmanNode();
				parent.setChild0(newNode);
				if (subLevel != 1)
					node = getNextEmptyNodeForLevel(newNode, subLevel - 1);
				else
					node = newNode;
				if (node != null)
					return node;
			}
			// At the last level child0 is already taken, so child1 is the only remaining slot.
			if (subLevel == 1)
			{
				if (parent.getChild1() != null)
					return null;
				HuffmanNode newNode = new HuffmanNode();
				parent.setChild1(newNode);
				return newNode;
			}
			if (parent.getChild1() != null)
			{
				if (subLevel != 1)
					node = getNextEmptyNodeForLevel(parent.getChild1(), subLevel - 1);
				if (node != null)
					return node;
			}
			else
			{
				HuffmanNode newNode = new HuffmanNode();
				parent.setChild1(newNode);
				node = getNextEmptyNodeForLevel(newNode, subLevel - 1);
				if (node != null)
					return node;
			}
			if (subLevel == 1)
				System.Console.Out.WriteLine("La chiotte");
			return null;
		}
		#endregion
	}
	#endregion

	#region CATIA Usage
//+ CATIA.Use      System                      Instanciation
	#endregion CATIA Usage

	#region CATIA Members
	public partial class HuffmanEncoder
	{
		/// <summary>
		/// One node per byte value; after sorting, an index no longer equals the byte it describes,
		/// so each node carries its own id.
		/// </summary>
		private HuffmanNode[] freqTable;
		private HuffmanNode root;
		/// <summary>
		/// Number of nodes that enter the tree, set by buildTree.
		/// </summary>
		private int nbBytes;
		private int bufferSize;

		#region Methods
		public  HuffmanEncoder()
		{
			nbBytes = 0;
			
			bufferSize = 4096;
			
			freqTable = new HuffmanNode[256];
			// The unchecked sbyte cast stores byte values 128..255 as negative ids; for example
			// 200 becomes −56.
			for (int i = 255; i >= 0; i--)
				freqTable[i] = new HuffmanNode((System.SByte) ((System.Byte) i), 0);
		}

		public virtual HuffmanNode[] getFrequencyTable()
		{
			return freqTable;
		}

		public virtual int getNbBytes()
		{
			return nbBytes;
		}

		public virtual int getBufferSize()
		{
			return bufferSize;
		}

		public virtual void  setBufferSize(int size)
		{
			// Same accepted range as the decoder; other sizes are ignored.
			if (size <= 32536 && size >= 256)
				bufferSize = size;
		}

		public virtual void  encodeFile(java.io.File inFile, java.io.File outFile)
		{
			// buildTree needs the counts sorted by buildFrequencyTable, so these two calls must
			// run in this order before encoding.
			buildFrequencyTable(inFile);
			buildTree();
			
			java.io.FileInputStream input = new java.io.FileInputStream(inFile);
			java.io.FileOutputStream output = new java.io.FileOutputStream(outFile);
			
			encode(input, output, inFile.length());
			
			output.close();
			input.close();
		}

		private void  buildFrequencyTable(java.io.File fileToEncode)
		{
			// Counts are reset so one encoder can process several files in turn.
			for (int i = 255; i >= 0; i--)
				freqTable[i] = new HuffmanNode((System.SByte) ((System.Byte) i), 0);
			java.io.FileInputStream input = new java.io.FileInputStream(fileToEncode);
			long fileLength = fileToEncode.length();
			long length = 0;
			System.SByte[] data = new System.SByte[bufferSize + 1];
			int dataLength;
			while (length < fileLength)
			{
				dataLength = (int) ((fileLength - length) <= bufferSize?fileLength - length:bufferSize);
				dataLength = input.read(data, 0, dataLength);
				for (int i = 0; i < dataLength; i++)
					freqTable[(System.Byte) data[i] & 255].incrementValue();
                length += dataLength;
			}
			input.close();
			// Sorted by ascending frequency, so unused bytes come first and the used bytes follow
			// from rarest to most common.
			CATSortServices.sort(freqTable, new HuffmanNodeComparator(), true);
		}

		private void  buildTree()
		{
			/// If the file just have one byte then exit
			if (freqTable.Length < 2)
				return ;
			
			// Locates the first used byte in the sorted table; the zero-frequency nodes before it
			// stay out of the tree.
			int firstVisibleCharacter = 0;
			for (int i = 0; i < freqTable.Length; i++)
			{
				if (freqTable[i].getFrequency() > 0)
				{
					firstVisibleCharacter = i;
					break;
				}
			}
			
			// Keeps at least two nodes so the root gets two children. A file made of one repeated
			// byte has its only used node at 255, so index 254 is taken and one unused byte joins
			// the tree.
			if (freqTable.Length - firstVisibleCharacter < 2)
				firstVisibleCharacter = freqTable.Length - 2;
			nbBytes = freqTable.Length - firstVisibleCharacter;
			HuffmanNode[] nodes = new HuffmanNode[nbBytes];
			Array.Copy(freqTable, firstVisibleCharacter, nodes, 0, freqTable.Length - firstVisibleCharacter);
			
			// setChild adds each child's frequency, so a parent's frequency is the sum of its
			// children's and the root's equals the byte count.
			HuffmanNode node = new HuffmanNode();
			node.setChild0(nodes[0]);
			node.setChild1(nodes[1]);
			root = node;
			
			// Each pass replaces the two rarest nodes with their parent and re-sorts, shrinking
			// the array by one until two remain. For frequencies 1, 2 and 4, the first parent
			// holds 3, then the root joins 3 and 4 into 7.
			while (nodes.Length > 2)
			{
				HuffmanNode[] val = new HuffmanNode[nodes.Length - 1]; //val.Length = nodes.Length - 1
				val[0] = node;
				Array.Copy(nodes, 2, val, 1, val.Length - 1);
				CATSortServices.sort(val, new HuffmanNodeComparator(), true);
				nodes = new HuffmanNode[val.Length];
				Array.Copy(val, 0, nodes, 0, val.Length);
				
				node = new HuffmanNode();
				node.setChild0(nodes[0]);
				node.setChild1(nodes[1]);
				root = node;
			}
			buildDictionary(root, 0, 0);
		}

		/// <summary>
		/// Walks post-order, child0's subtree before child1's, writing each childless node as two
		/// bytes: its id and its depth, which is its code length. A root with two leaf children
		/// writes id0, 1, id1, 1.
		/// </summary>
		private void  encodeTree(HuffmanNode root, java.io.OutputStream output, int curWidth)
		{
			if (root.getChild0() != null)
				encodeTree(root.getChild0(), output, curWidth + 1);
			if (root.getChild1() != null)
				encodeTree(root.getChild1(), output, curWidth + 1);
			if (!root.hasChildren())
			{
				System.SByte id = root.getId();
				output.write(id);
				output.write((System.SByte) curWidth);
			}
		}
		#endregion
	}
	#endregion

	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	/// <summary>
	/// Tree node for both coders: symbol nodes carry a byte id, a frequency and possibly a code,
	/// while internal nodes accumulate their children's frequencies.
	/// </summary>
	public class HuffmanNode
	{
		private System.SByte id;
		private int frequency;
		/// <summary>
		/// Setting this value is what makes isLeaf true, whether or not the node has children.
		/// </summary>
		private HuffmanByte binaryValue;
		private HuffmanNode child0;
		private HuffmanNode child1;

		#region Methods
		public  HuffmanNode()
		{
		}

		public  HuffmanNode(System.SByte b, int freq)
		{
			id = b;
			frequency = freq;
		}

		public virtual System.SByte getId()
		{
			return id;
		}

		public virtual HuffmanByte getBinaryValue()
		{
			return binaryValue;
		}

		public virtual int getFrequency()
		{
			return frequency;
		}

		public virtual HuffmanNode getChild0()
		{
			return child0;
		}

		public virtual HuffmanNode getChild1()
		{
			return child1;
		}

		public virtual void  incrementValue()
		{
			frequency++;
		}

		public virtual void  setBinaryValue(HuffmanByte val)
		{
			binaryValue = val;
		}

		/// <summary>
		/// The child's frequency is added rather than recomputed, so each child slot should be set
		/// once; replacing a child leaves the old child's count included.
		/// </summary>
		public virtual void  setChild0(HuffmanNode n)
		{
			child0 = n;
			frequency += n.getFrequency();
		}

		public virtual void  setChild1(HuffmanNode n)
		{
			child1 = n;
			frequency += n.getFrequency();
		}

		public virtual void  setId(System.SByte b)
		{
			id = b;
		}

		/// <summary>
		/// encodeTree decides what to write with this check rather than with isLeaf.
		/// </summary>
		public virtual bool hasChildren()
		{
			if (child0 != null || child1 != null)
				return true;
			return false;
		}

		public virtual bool isLeaf()
		{
			if (binaryValue != null)
				return true;
			return false;
		}

		/// <summary>
		/// Orders by ascending frequency; a null argument ranks below this node, and a non-node
		/// argument throws ClassCastException.
		/// </summary>
		public virtual int compareTo(System.Object o)
		{
			if (o == null)
				return 1;
			
			if (!(o is HuffmanNode))
				throw new java.lang.ClassCastException("Cannot compare a HuffmanNode to a " + o.GetType().FullName);
			
			HuffmanNode other = (HuffmanNode) o;
			if (other.getFrequency() < frequency)
				return 1;
			else if (other.getFrequency() > frequency)
				return -1;
			
			return 0;
		}

		public override System.String ToString()
		{
			// Ids of 33 and above print as the character. Others, including the negative ids of
			// bytes 128..255, print as a backslash and a number, for example ('\10', 4, null).
			if (id > 32)
				return "('" + ((System.Char) id) + "', " + frequency + ", " + (binaryValue != null ? binaryValue.ToString() : "null") + ")";
			else
				return "('\\" + ((int) id) + "', " + frequency + ", " + (binaryValue != null ? binaryValue.ToString() : "null") + ")";
		}
		#endregion
	}
	#endregion

	#region CATIA Usage
	#endregion CATIA Usage

	#region CATIA Members
	/// <summary>
	/// Ascending-frequency order like compareTo, used by both encoder sorts; the same reference or
	/// two nulls compare equal, and a single null ranks first.
	/// </summary>
	public class HuffmanNodeComparator:CATIComparator
	{
		#region Methods
		public virtual int compare(System.Object arg0, System.Object arg1)
		{
			if (arg0 == arg1)
				return 0;
			if (arg0 == null)
				return - 1;
			if (arg1 == null)
				return 1;
			
			if (!(arg0 is HuffmanNode) || !(arg1 is HuffmanNode))
				throw new java.lang.ClassCastException("Cannot compare a "
												+ arg0.GetType().FullName
												+ " to a "
												+ arg1.GetType().FullName);

			HuffmanNode o1 = (HuffmanNode)arg0;
			HuffmanNode o2 = (HuffmanNode)arg1;
			if (o1.getFrequency() < o2.getFrequency())
				return - 1;
			else if (o1.getFrequency() > o2.getFrequency())
				return 1;
		
			return 0;

		}
		#endregion
	}
	#endregion
}
