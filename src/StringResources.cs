/*
 * Resolves integer ids to strings stored in an encoded manifest resource and caches the results.
 * The first lookup opens the resource and reads a header that chooses between one shared key and
 * keys stored per entry. It also derives a key seed from the caller information recorded by the
 * static constructor and from a machine fingerprint. Each lookup maps the id to a stream position
 * and reads an entry header, following redirect entries to a new id. It then decodes the bytes,
 * optionally mixes in the public key token, decompresses them, and builds single-byte or UTF-16
 * text. All shared state is touched only while the cache's monitor is held.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static partial class StringResources
{
	/// <summary>
	/// Set on the first read; it shifts every entry position and masks every per-entry key, so each
	/// entry resolves against this one value.
	/// </summary>
	private static int keySeed;

	/// <summary>
	/// Used for every entry when the resource header gives a nonzero length; null when each entry
	/// carries its own key.
	/// </summary>
	private static byte[] sharedKey;

	private static StringResources.StringCache stringCache;

	private static StringResources.ResourceStreamReader reader;

	/// <summary>
	/// Accumulates values from each setup step; later comparisons against it choose between decoded
	/// text and fallback output.
	/// </summary>
	private static int state;

	/// <summary>
	/// Null when the assembly has no token or an empty one.
	/// </summary>
	private static byte[] publicKeyToken;

	/// <summary>
	/// Read only when there is no shared key; -1 means each entry stores its own key length before
	/// its key.
	/// </summary>
	private static short fixedKeyLength;

	private static StringResources.ResourceFlags callerFlags;

	/// <summary>
	/// Filled once by the static constructor from the frame that triggered type initialization, and
	/// cleared after the first read.
	/// </summary>
	private static int callerState;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static StringResources()
	{
		int salt = 1525464626;
		int mask = -856399671 ^ salt;
		StringResources.stringCache = new StringResources.StringCache(-251291678 - salt ^ mask);
		int skip = 1;
		// Skipping one frame drops the constructor itself, so frame 0 is whatever caused the type
		// to initialize.
		StackTrace trace = new StackTrace(skip, false);
		skip--;
		StackFrame frame = trace.GetFrame(skip);
		int value = ~-(-~~-~-~(506138443 + salt - mask)) ^ ~-(-~-~-~~-~(-1306951341 - salt + mask));
		MethodBase method = (frame == null) ? null : frame.GetMethod();
		if (frame != null)
		{
			value ^= ~-~-(-~~-(-~~((-642621237 ^ salt) - mask)));
		}
		Type callerType = (method == null) ? null : method.DeclaringType;
		// The caller is placed in one of four cases, and each case sets one flag and mixes a
		// different value into the caller state.
		if (callerType == typeof(RuntimeMethodHandle))
		{
			StringResources.callerFlags = StringResources.ResourceFlags.RuntimeCaller | StringResources.callerFlags;
			value ^= (-251290610 - salt ^ mask) + skip;
		}
		else if (callerType == null)
		{
			value ^= ~-(-~~-~-(-~~((-856362895 ^ salt) - mask)));
			StringResources.callerFlags |= StringResources.ResourceFlags.NoCaller;
		}
		else if (callerType.Assembly != typeof(StringResources).Assembly)
		{
			StringResources.callerFlags = StringResources.ResourceFlags.ForeignCaller | StringResources.callerFlags;
			value ^= 404712004 - salt ^ mask;
		}
		else
		{
			value ^= -~~-~-(-~~-~((salt ^ -856408281) - mask)) - skip;
			StringResources.callerFlags |= StringResources.ResourceFlags.OwnCaller;
		}
		StringResources.callerState = value + StringResources.callerState;
	}

	private static void AppendCodePoints(StringBuilder builder, int pair)
	{
		// Packs two UTF-16 characters per int, high half first; for example 0x00410042 appends
		// "AB".
		builder.Append((char)(pair >> 16)).Append((char)pair);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string GetResourceString(int id)
	{
		int seed = -2085100240;
		int offset = seed + -150399989;
		StringResources.StringCache cache = StringResources.stringCache;
		// Held for the whole lookup because the reader's position, the keys and the state fields
		// are shared between calls.
		Monitor.Enter(cache);
		try
		{
			int header;
			byte[] key;
			// Repeats only for redirect entries, and each pass first checks the cache for the new
			// id.
			while (true)
			{
				string cached = StringResources.stringCache.Find(id);
				if (cached != null)
				{
					return cached;
				}
				if (StringResources.reader == null)
				{
					Assembly assembly = Assembly.GetExecutingAssembly();
					StringResources.state |= 152010359 - seed + offset;
					StringBuilder nameBuilder = new StringBuilder();
					StringResources.AppendCodePoints(nameBuilder, (427031664 ^ seed) - offset);
					StringResources.AppendCodePoints(nameBuilder, 687606782 - seed + offset);
					StringResources.AppendCodePoints(nameBuilder, seed ^ -646104049 ^ offset);
					StringResources.AppendCodePoints(nameBuilder, 511835763 - seed - offset);
					StringResources.AppendCodePoints(nameBuilder, -686623734 + seed ^ offset);
					StringResources.AppendCodePoints(nameBuilder, (653706238 ^ seed) + offset);
					// Six pairs give a resource name of twelve characters.
					Stream stream = assembly.GetManifestResourceStream(nameBuilder.ToString());
					// Without the encoded resource, each id shows as its number.
					if (stream == null)
					{
						// Without the resource, the id's decimal digits are returned and nothing
						// is cached.
						return id.ToString();
					}
					int skip = 1;
					StackTrace trace = new StackTrace(skip, false);
					StringResources.state ^= -25639507 - seed ^ offset | skip;
					skip--;
					StackFrame frame = trace.GetFrame(skip);
					MethodBase method = (frame == null) ? null : frame.GetMethod();
					StringResources.state ^= skip + (seed + -150399861 - offset);
					Type callerType = (method == null) ? null : method.DeclaringType;
					if (frame == null)
					{
						StringResources.state ^= 150619304 - seed + offset;
					}
					bool suspicious = callerType == typeof(RuntimeMethodHandle);
					StringResources.state ^= seed ^ -109634389 ^ offset;
					if (!suspicious)
					{
						suspicious = (callerType == null);
						if (suspicious)
						{
							StringResources.state ^= -150180706 + seed - offset;
						}
					}
					if (suspicious == (trace != null))
					{
						StringResources.state = 32 ^ StringResources.state;
					}
					StringResources.state ^= (seed ^ 109626651) + offset | skip + 1;
					StringResources.reader = new StringResources.ResourceStreamReader(stream);
					// A nonzero length means that many shared key bytes follow; zero means a
					// second Int16 follows that holds the fixed length for every entry.
					short sharedKeyLength = (short)(StringResources.reader.ReadInt16() ^ (short)(-~-~-~~-(-~~(25650677 + seed ^ offset))));
					if (sharedKeyLength == 0)
					{
						StringResources.fixedKeyLength = (short)(StringResources.reader.ReadInt16() ^ (short)(-~-~~-(-~~((109622712 ^ seed) + offset))));
					}
					else
					{
						StringResources.sharedKey = StringResources.reader.ReadBytes(sharedKeyLength);
					}
					AssemblyName assemblyName;
					try
					{
						assemblyName = assembly.GetName();
					}
					catch
					{
						// When GetName throws, the name is parsed from FullName instead.
						assemblyName = new AssemblyName(assembly.FullName);
					}
					StringResources.publicKeyToken = assemblyName.GetPublicKeyToken();
					if (StringResources.publicKeyToken != null && StringResources.publicKeyToken.Length == 0)
					{
						StringResources.publicKeyToken = null;
					}
					int mix = StringResources.callerState;
					mix ^= 178067176 - seed - offset;
					// The caller state is consumed once; later reopenings mix in zero.
					StringResources.callerState = 0;
					long fingerprint = MachineFingerprint.GetFingerprint();
					mix ^= (int)((uint)fingerprint);
					mix ^= -1527316826 + seed ^ offset;
					mix ^= (seed ^ 117312199) + offset + -~~-~-(-~-~~(seed + 25633477 ^ offset));
					mix ^= -~-~~-(-~~-~(1576921213 - seed - offset));
					StringResources.keySeed = mix;
					StringResources.state = StringResources.state & (-158801031 ^ seed ^ offset) ^ seed + -150393201 - offset;
					if (((int)StringResources.callerFlags & -~-~-~-~~-~((seed ^ 109634439) + offset)) == 0)
					{
						StringResources.state = -25589211 - seed - offset;
					}
				}
				int mixedKey = StringResources.keySeed;
				if (StringResources.state == (-150442671 + seed ^ offset))
				{
					return new string(new char[]
					{
						(char)((seed ^ 109634093) + offset),
						'0',
						(char)(-150399901 + seed - offset)
					});
				}
				// The id, constants and seed combine by XOR into an absolute stream offset.
				int position = id ^ (seed ^ -2014343443 ^ offset) ^ mixedKey;
				position ^= 993238147 - seed + offset;
				StringResources.reader.GetStream().Position = position;
				if (StringResources.sharedKey != null)
				{
					key = StringResources.sharedKey;
				}
				else
				{
					short entryKeyLength;
					if (StringResources.fixedKeyLength == -1)
					{
						// A stored per-entry length is unmasked with the entry's position.
						entryKeyLength = (short)(StringResources.reader.ReadInt16() ^ seed + -150402791 - offset ^ position);
					}
					else
					{
						entryKeyLength = StringResources.fixedKeyLength;
					}
					if (entryKeyLength == 0)
					{
						key = null;
					}
					else
					{
						key = StringResources.reader.ReadBytes(entryKeyLength);
						for (int i = 0; i < key.Length; i++)
						{
							// Byte i is XORed with byte i mod 4 of the seed, low byte first; for
							// example, i = 5 uses bits 8 to 15.
							key[i] ^= (byte)(StringResources.keySeed >> ((3 & i) << 3));
						}
					}
				}
				header = StringResources.reader.ReadInt32() ^ position ^ -~~-(-~-~-~~(seed ^ -161887934 ^ offset)) ^ mixedKey;
				// Any value other than the redirect marker is a real entry header; the marker
				// means the next four bytes name another id.
				if (header != -25633175 - seed - offset)
				{
					break;
				}
				byte[] redirect = StringResources.reader.ReadBytes(4);
				id = seed + -229094322 + offset ^ mixedKey;
				// Byte 1 is the highest byte of the new id, then bytes 3, 0 and 2.
				id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
			}
			bool compressed = (header & (seed ^ -646505461 ^ offset)) != 0;
			bool singleByte = (header & (1048108651 - seed - offset)) != 0;
			bool transient = (header & (-2121850475 + seed + offset)) != 0;
			// After the three flag bits are taken out, the rest of the header is the byte length
			// of the stored data.
			header &= (158800906 ^ seed) - offset;
			byte[] data = BufferCodec.Decode(key, StringResources.reader.ReadBytes(header));
			if ((StringResources.publicKeyToken != null) != (StringResources.state != seed + 27240987 + offset))
			{
				for (int i = 0; i < header; i++)
				{
					// The token's eight bytes repeat, each rotated left by 3; for example, 0x81
					// becomes 0x0C.
					byte b = StringResources.publicKeyToken[i & 7];
					b = (byte)(b << 3 | b >> 5);
					data[i] = (byte)(data[i] ^ b);
				}
			}
			int check = StringResources.state - 12;
			int length;
			byte[] content;
			if (!compressed)
			{
				content = data;
				length = header;
			}
			else
			{
				// Compressed data starts with the output length, ordered from the highest byte as
				// bytes 1, 0, 3, 2; the packed stream begins at index 4.
				length = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
				content = new byte[length];
				StringResources.Decompress(data, 4, content);
			}
			string text;
			if (singleByte && check == (seed ^ -110205819) - offset)
			{
				char[] chars = new char[length];
				for (int i = 0; i < length; i++)
				{
					// Each byte widens to one char, so byte 0x41 becomes 'A'.
					chars[i] = (char)content[i];
				}
				text = new string(chars);
			}
			else
			{
				// Otherwise the bytes are read as UTF-16 little-endian.
				text = Encoding.Unicode.GetString(content, 0, content.Length);
			}
			check += (seed + -150399980 ^ offset) + (check & 3) << 5;
			if (check != 152011919 - seed + offset)
			{
				int number = id + header ^ seed + -149463421 - offset ^ check & 150401282 - seed + offset;
				StringBuilder format = new StringBuilder();
				format.Append((char)(byte)((seed ^ -109634397) - offset));
				text = number.ToString(format.ToString());
			}
			// Transient entries are decoded again on every request and never enter the cache.
			if (!transient)
			{
				text = string.Intern(text);
				StringResources.stringCache.Insert(id, text);
				if (StringResources.stringCache.GetCount() == 25635040 + seed + offset)
				{
					// Once the cache reaches this count, the stream, token and shared key are
					// released; a later miss reopens the resource through the null-reader branch.
					StringResources.reader.CloseStream();
					StringResources.reader = null;
					StringResources.publicKeyToken = null;
					StringResources.sharedKey = null;
				}
			}
			return text;
		}
		finally
		{
			Monitor.Exit(cache);
		}
	}

	/// <summary>
	/// Unpacks an LZ-style stream in which each control byte carries eight flags, lowest bit first.
	/// A clear flag copies one literal byte. A set flag reads two bytes: the top six bits plus 3
	/// give the length (3 to 66), and the low ten bits give the distance back. For example, 0x08
	/// 0x05 copies 5 bytes from 5 back. Copying byte by byte lets an overlapping reference repeat a
	/// pattern.
	/// </summary>
	private static void Decompress(byte[] source, int sourceIndex, byte[] target)
	{
		int num = 0;
		int num2 = 0;
		// Starting at 128 makes the first shift reach 256, so a control byte is read before any
		// data.
		int i = 128;
		int num3 = target.Length;
		while (num < num3)
		{
			if ((i <<= 1) == 256)
			{
				i = 1;
				num2 = (int)source[sourceIndex++];
			}
			if ((num2 & i) != 0)
			{
				int num4 = (int)(source[sourceIndex] >> 2) + 3;
				int num5 = (int)(source[sourceIndex] << 8 | source[sourceIndex + 1]) & 1023;
				sourceIndex += 2;
				int j = num - num5;
				if (j < 0)
				{
					// A distance reaching before the start of the output ends decompression early.
					return;
				}
				while (--num4 >= 0 && num < num3)
				{
					target[num++] = target[j++];
				}
			}
			else
			{
				target[num++] = source[sourceIndex++];
			}
		}
	}

	/// <summary>
	/// Open-addressing hash table keyed by id, with a power-of-two size and linear probing; a slot
	/// whose Value is null is empty.
	/// </summary>
	internal sealed class StringCache
	{
		private StringResources.StringCache.CacheEntry[] entries;

		private int count;

		public StringCache()
		{
			this.entries = new StringResources.StringCache.CacheEntry[16];
		}

		public StringCache(int capacity)
		{
			int num = 16;
			// Picks the smallest power of two that is at least 16 and at least twice the capacity,
			// with 16 used on overflow; for example, 20 gives 64.
			for (capacity <<= 1; num < capacity; num <<= 1)
			{
				if (num <= 0)
				{
					break;
				}
			}
			if (num < 0)
			{
				num = 16;
			}
			this.entries = new StringResources.StringCache.CacheEntry[num];
		}

		public int GetCount()
		{
			return this.count;
		}

		private void Grow()
		{
			StringResources.StringCache.CacheEntry[] array = this.entries;
			int num = array.Length;
			// When doubling overflows, the table keeps its size.
			int num2 = num * 2;
			if (num2 <= 0)
			{
				return;
			}
			StringResources.StringCache.CacheEntry[] array2 = new StringResources.StringCache.CacheEntry[num2];
			int num3 = 0;
			for (int i = 0; i < num; i++)
			{
				string text = array[i].Value;
				if (text != null)
				{
					int hash = array[i].Hash;
					int num4 = hash & num2 - 1;
					while (array2[num4].Value != null)
					{
						num4++;
						if (num4 >= num2)
						{
							num4 = 0;
						}
					}
					array2[num4].Value = text;
					array2[num4].Hash = hash;
					num3++;
				}
			}
			this.entries = array2;
			this.count = num3;
		}

		public string Find(int hash)
		{
			StringResources.StringCache.CacheEntry[] array = this.entries;
			int num = array.Length;
			// Probing stops at the matching id or at the first empty slot, and null means the id
			// is absent.
			int num2 = hash & num - 1;
			string result = null;
			while (true)
			{
				if (array[num2].Hash == hash)
				{
					result = array[num2].Value;
					break;
				}
				if (array[num2].Value == null)
				{
					break;
				}
				num2++;
				if (num2 >= num)
				{
					num2 = 0;
				}
			}
			return result;
		}

		public void Insert(int hash, string value)
		{
			StringResources.StringCache.CacheEntry[] array = this.entries;
			int num = array.Length;
			int num2 = num >> 1;
			int num3 = hash & num - 1;
			bool isEmpty;
			while (true)
			{
				int existing = array[num3].Hash;
				isEmpty = (array[num3].Value == null);
				if (existing == hash || isEmpty)
				{
					break;
				}
				num3++;
				if (num3 >= num)
				{
					num3 = 0;
				}
			}
			array[num3].Value = value;
			if (isEmpty)
			{
				array[num3].Hash = hash;
				this.count++;
				// The table grows once it is more than half full; with 16 slots, the ninth new id
				// doubles it to 32.
				if (this.count > num2)
				{
					this.Grow();
				}
			}
		}

		internal struct CacheEntry
		{
			public int Hash;

			public string Value;
		}
	}

	private sealed class ResourceStreamReader
	{
		private Stream stream;

		private byte[] buffer;

		public ResourceStreamReader(Stream stream)
		{
			this.stream = stream;
			this.buffer = new byte[4];
		}

		public Stream GetStream()
		{
			return this.stream;
		}

		public short ReadInt16()
		{
			this.Fill(2);
			// Both readers assemble their bytes little-endian.
			return (short)(this.buffer[0] | this.buffer[1] << 8);
		}

		public int ReadInt32()
		{
			this.Fill(4);
			return this.buffer[0] | this.buffer[1] << 8 | this.buffer[2] << 16 | this.buffer[3] << 24;
		}

		private void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		/// <summary>
		/// Loops because a Read call may return fewer bytes than asked for; running out of data
		/// throws EndOfStreamException.
		/// </summary>
		private void Fill(int count)
		{
			int num = 0;
			int num2 = 0;
			if (count == 1)
			{
				num2 = this.stream.ReadByte();
				if (num2 == -1)
				{
					this.ThrowEndOfStream();
				}
				this.buffer[0] = (byte)num2;
				return;
			}
			do
			{
				num2 = this.stream.Read(this.buffer, num, count - num);
				if (num2 == 0)
				{
					this.ThrowEndOfStream();
				}
				num += num2;
			}
			while (num < count);
		}

		public void CloseStream()
		{
			Stream stream = this.stream;
			this.stream = null;
			if (stream != null)
			{
				stream.Close();
			}
			this.buffer = null;
		}

		/// <summary>
		/// Unlike Fill, running out of data returns a shorter array instead of throwing; a negative
		/// count throws.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] array = new byte[count];
			int num = 0;
			do
			{
				int num2 = this.stream.Read(array, num, count);
				if (num2 == 0)
				{
					break;
				}
				num += num2;
				count -= num2;
			}
			while (count > 0);
			if (num != array.Length)
			{
				byte[] array2 = new byte[num];
				Buffer.BlockCopy(array, 0, array2, 0, num);
				array = array2;
			}
			return array;
		}
	}
}
