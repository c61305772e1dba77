// Stand-in for the device: a simulated IO-Link ultrasonic distance sensor behind the frame's
// IO-Link channel. It keeps its parameters by index with the byte layouts the DTM's command
// classes read and write, answers ISDU reads and writes with IO-Link error codes, measures a
// target that moves back and forth, switches its two outputs by the switch points and reports
// events. No real device is involved.
using System;
using System.Collections.Generic;
using System.Text;

namespace Stubs.Device
{
	/// <summary>
	/// One IO-Link event of the sensor: type (error, warning, message), mode (singleshot,
	/// appears, disappears), instance and the event code.
	/// </summary>
	public class SimulatedEvent
	{
		public readonly string Type;
		public readonly string Mode;
		public readonly string Instance;
		public readonly ushort Code;

		public SimulatedEvent(string type, string mode, string instance, ushort code)
		{
			Type = type;
			Mode = mode;
			Instance = instance;
			Code = code;
		}
	}

	/// <summary>
	/// The simulated sensor. All words are big-endian. Reads and writes return the ISDU error
	/// as one number: 0 for success, otherwise 0x80nn (error code 0x80, additional code nn).
	/// </summary>
	public class SimulatedSensor
	{
		#region constants
		/// <summary>IO-Link ISDU errors (error code 0x80 with the additional code).</summary>
		public const int CERR_NONE = 0;
		public const int CERR_INDEX_NOT_AVAILABLE = 0x8011;
		public const int CERR_SUBINDEX_NOT_AVAILABLE = 0x8012;
		public const int CERR_ACCESS_DENIED = 0x8023;
		public const int CERR_VALUE_OUT_OF_RANGE = 0x8030;
		public const int CERR_LENGTH_OVERRUN = 0x8033;
		public const int CERR_LENGTH_UNDERRUN = 0x8034;

		/// <summary>Distance value of the process data when no echo is found (14 bits all set).</summary>
		public const int CPD_NOECHO = 0x3FFF;

		/// <summary>Event codes: process variable range overrun (no echo), data storage upload request.</summary>
		public const ushort CEVENT_NOECHO = 0x8C10;
		public const ushort CEVENT_DATASTORAGE_UPLOAD = 0xFF91;

		public const ushort CINDEX_DIRECTPARAMETER = 0x0000;
		public const ushort CINDEX_SYSTEMCOMMAND = 0x0002;
		public const byte CCMD_RESTOREFACTORYSETTINGS = 0x82;
		public const ushort CINDEX_SWITCHPOINTS1 = 0x003C;
		public const ushort CINDEX_SWITCHCONFIGURATION1 = 0x003D;
		public const ushort CINDEX_SWITCHPOINTS2 = 0x003E;
		public const ushort CINDEX_SWITCHCONFIGURATION2 = 0x003F;
		public const ushort CINDEX_SWITCHEXTENDED1 = 0x0040;
		public const ushort CINDEX_SWITCHEXTENDED2 = 0x0041;
		public const ushort CINDEX_EVALUATIONCONFIGURATION = 0x0061;
		public const ushort CINDEX_ECHOSUPPRESSION = 0x0062;
		public const ushort CINDEX_OPERATINGHOURS = 0x00E0;
		public const ushort CINDEX_BUTTONSTATE = 0x00EC;
		public const ushort CINDEX_ECHOARRAY = 0x00EE;
		public const ushort CINDEX_THRESHOLDINFO = 0x00EF;

		/// <summary>One full back-and-forth movement of the target takes this many seconds.</summary>
		private const double CMOVE_PERIOD = 30.0;

		/// <summary>Operating hours (in quarter hours) the sensor has when the simulation starts.</summary>
		private const uint COPERATING_QUARTERHOURS = 4 * 1250;
		#endregion

		#region record
		/// <summary>
		/// One field of a record: its size in bytes and the values it accepts (null: any).
		/// Sub-index n of an index is its n-th field.
		/// </summary>
		private class Field
		{
			public readonly int Size;
			public readonly int Min;
			public readonly int Max;
			public readonly int[] Allowed;

			public Field(int size, int min, int max, int[] allowed)
			{
				Size = size;
				Min = min;
				Max = max;
				Allowed = allowed;
			}

			public bool Accepts(int value)
			{
				if (Allowed != null)
					return Array.IndexOf(Allowed, value) >= 0;
				return value >= Min && value <= Max;
			}
		}

		/// <summary>
		/// A stored parameter: its fields, its factory value and its value now. A string record
		/// has no fields and takes 1 to MaxLength bytes; a bit record is one byte whose sub-index
		/// n is bit n-1, written as a byte 0 or 1.
		/// </summary>
		private class Record
		{
			public readonly List<Field> Fields = new List<Field>();
			public bool Writable = true;
			public bool IsString;
			public bool IsBits;
			public int MaxLength;
			public byte[] Factory;
			public byte[] Data;

			public int Length
			{
				get
				{
					int length = 0;
					foreach (Field item in Fields)
						length += item.Size;
					return length;
				}
			}

			public int Offset(int subindex)
			{
				int offset = 0;
				for (int i = 0; i < subindex - 1; i++)
					offset += Fields[i].Size;
				return offset;
			}
		}
		#endregion

		#region members
		private readonly object m_LockObject = new object();
		private readonly Dictionary<ushort, Record> m_Records = new Dictionary<ushort, Record>();
		private readonly byte[] m_VendorId;
		private readonly byte[] m_DeviceId;
		private readonly int m_RangeMin;
		private readonly int m_RangeMax;
		private readonly DateTime m_Start = DateTime.UtcNow;
		private readonly bool[] m_OutputState = new bool[2];
		private readonly Queue<SimulatedEvent> m_Events = new Queue<SimulatedEvent>();
		private bool m_NoEchoReported;
		#endregion

		#region constructor
		/// <summary>
		/// A sensor with the given IO-Link vendor id (2 bytes) and device id (3 bytes), reporting
		/// productname as its product name and measuring from rangemin to rangemax (mm).
		/// </summary>
		public SimulatedSensor(byte vendorid1, byte vendorid2, byte deviceid1, byte deviceid2, byte deviceid3,
			string productname = "Ultrasonic sensor", int rangemin = 60, int rangemax = 800)
		{
			m_VendorId = new byte[] { vendorid1, vendorid2 };
			m_DeviceId = new byte[] { deviceid1, deviceid2, deviceid3 };
			m_RangeMin = rangemin;
			m_RangeMax = rangemax;

			int span = rangemax - rangemin;
			int[] onoff = new int[] { 0, 1 };
			// switch modes: 0 off, 1 single point, 2 window, 3 two-point, 128 retro-reflective
			int[] switchmodes = new int[] { 0, 1, 2, 3, 128 };

			AddString(0x0010, false, 64, "Northwind Sensors");
			AddString(0x0012, false, 64, productname);
			AddString(0x0013, false, 64, productname + "-IOL");
			AddString(0x0014, false, 64, "Ultrasonic distance sensor with two outputs");
			AddString(0x0015, false, 16, "SN" + (0x10000 * deviceid1 + 0x100 * deviceid2 + deviceid3).ToString("D8"));
			AddString(0x0016, false, 64, "HW 02");
			AddString(0x0017, false, 64, "FW 1.2.0");
			AddString(0x0018, true, 32, "***");

			AddRecord(0x003C, Words(rangemin + span * 40 / 100, rangemin + span * 60 / 100), Word(rangemin, rangemax), Word(rangemin, rangemax));
			AddRecord(0x003E, Words(rangemin + span * 70 / 100, rangemin + span * 90 / 100), Word(rangemin, rangemax), Word(rangemin, rangemax));
			AddRecord(0x003D, new byte[] { 0, 1, 0, (byte)Math.Max(1, span / 100) }, Byte(onoff), Byte(switchmodes), Word(0, span));
			AddRecord(0x003F, new byte[] { 0, 1, 0, (byte)Math.Max(1, span / 100) }, Byte(onoff), Byte(switchmodes), Word(0, span));
			AddRecord(0x0040, new byte[7], Word(0, span), Word(0, 0xFFFF), Word(0, 0xFFFF), Byte(0, 2));
			AddRecord(0x0041, new byte[7], Word(0, span), Word(0, 0xFFFF), Word(0, 0xFFFF), Byte(0, 2));
			AddRecord(0x0042, Words(rangemin, rangemax), Word(rangemin, rangemax), Word(rangemin, rangemax));

			// beam width (0 small, 1 medium, 2 wide), the three widths, pulse length, cycle time,
			// foreground and background suppression
			AddRecord(0x0061, Concat(new byte[] { 0, 20, 50, 80, 5 }, Words(50, rangemin, rangemax)),
				Byte(0, 2), Byte(10, 109), Byte(10, 109), Byte(10, 109), Byte(0, 255), Word(1, 0xFFFF), Word(0, rangemax), Word(rangemin, 0x3FFE));
			Record suppression = AddRecord(0x0062, new byte[51], Byte(0, 255));
			for (int i = 0; i < 10; i++)
			{
				suppression.Fields.Add(Word(0, 0xFFFF));
				suppression.Fields.Add(Byte(0, 255));
				suppression.Fields.Add(Word(0, 0xFFFF));
			}
			// echo select, no-echo mode, evaluation method, MxN, weight, deviation, skip time
			AddRecord(0x0063, new byte[] { 0, 0, 0, 3, 50, 10, 0, 0 },
				Byte(0, 255), Byte(0, 255), Byte(0, 255), Byte(0, 255), Byte(0, 100), Byte(0, 255), Word(0, 0xFFFF));
			AddRecord(0x0064, new byte[] { 1, 25 }, Byte(onoff), Byte(0, 255));
			AddRecord(0x0065, new byte[] { 0 }, Byte(0, 255));
			AddRecord(0x0070, new byte[] { 0 }, Byte(0, 255));
			AddRecord(0x0071, new byte[] { 0 }, Byte(0, 255));
			// type, mode, current low/high, voltage low/high (tenths), error mode, error current, error voltage
			AddRecord(0x0072, new byte[] { 0, 0, 40, 200, 0, 100, 0, 36, 0 },
				Byte(0, 255), Byte(0, 255), Byte(0, 240), Byte(0, 240), Byte(0, 110), Byte(0, 110), Byte(0, 255), Byte(0, 240), Byte(0, 110));
			Record locking = AddRecord(0x0075, new byte[] { 0 }, Byte(0, 255));
			locking.IsBits = true;
			AddRecord(0x0078, new byte[] { 1, 1, 1 }, Byte(onoff), Byte(onoff), Byte(onoff));
			AddRecord(0x007F, new byte[] { 0 }, Byte(onoff));
			AddString(0x00C0, true, 32, "***");

			foreach (Record record in m_Records.Values)
				record.Data = (byte[])record.Factory.Clone();
		}
		#endregion

		#region table helpers
		private static Field Byte(int min, int max) { return new Field(1, min, max, null); }
		private static Field Byte(int[] allowed) { return new Field(1, 0, 0, allowed); }
		private static Field Word(int min, int max) { return new Field(2, min, max, null); }

		private static byte[] Words(params int[] values)
		{
			byte[] data = new byte[2 * values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				data[2 * i] = (byte)(values[i] >> 8);
				data[2 * i + 1] = (byte)values[i];
			}
			return data;
		}

		private static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] data = new byte[first.Length + second.Length];
			first.CopyTo(data, 0);
			second.CopyTo(data, first.Length);
			return data;
		}

		private Record AddRecord(ushort index, byte[] factory, params Field[] fields)
		{
			Record record = new Record();
			record.Fields.AddRange(fields);
			record.Factory = factory;
			m_Records[index] = record;
			return record;
		}

		private void AddString(ushort index, bool writable, int maxlength, string factory)
		{
			Record record = new Record();
			record.IsString = true;
			record.Writable = writable;
			record.MaxLength = maxlength;
			record.Factory = Encoding.UTF8.GetBytes(factory);
			m_Records[index] = record;
		}

		private int Get(ushort index, int offset, int size)
		{
			byte[] data = m_Records[index].Data;
			return (size == 1) ? data[offset] : (data[offset] << 8) | data[offset + 1];
		}
		#endregion

		#region ISDU
		/// <summary>
		/// Reads an index (sub-index 0: the whole record, n: its n-th field).
		/// </summary>
		public int Read(ushort index, byte subindex, out byte[] data)
		{
			data = null;
			lock (m_LockObject)
			{
				byte[] record = null;
				switch (index)
				{
					case CINDEX_DIRECTPARAMETER:
						record = DirectParameterPage();
						break;
					case CINDEX_OPERATINGHOURS:
						uint count = COPERATING_QUARTERHOURS + (uint)((DateTime.UtcNow - m_Start).TotalHours * 4);
						record = new byte[] { (byte)(count >> 24), (byte)(count >> 16), (byte)(count >> 8), (byte)count };
						break;
					case CINDEX_BUTTONSTATE:
						// byte 3 bit 0 / bit 1: button 1 / 2 pressed; nobody presses them here
						record = new byte[4];
						break;
					case CINDEX_ECHOARRAY:
						record = EchoArray();
						break;
					case CINDEX_THRESHOLDINFO:
						record = ThresholdInfo();
						break;
					case CINDEX_SYSTEMCOMMAND:
						return CERR_ACCESS_DENIED;
				}

				if (record != null)
				{
					// computed records: sub-index n is byte n-1
					if (subindex == 0)
						data = record;
					else if (subindex <= record.Length)
						data = new byte[] { record[subindex - 1] };
					else
						return CERR_SUBINDEX_NOT_AVAILABLE;
					return CERR_NONE;
				}

				Record stored;
				if (!m_Records.TryGetValue(index, out stored))
					return CERR_INDEX_NOT_AVAILABLE;

				if (subindex == 0)
				{
					data = (byte[])stored.Data.Clone();
				}
				else if (stored.IsBits && subindex <= 8)
				{
					data = new byte[] { (byte)((stored.Data[0] >> (subindex - 1)) & 1) };
				}
				else if (!stored.IsString && subindex <= stored.Fields.Count)
				{
					data = new byte[stored.Fields[subindex - 1].Size];
					Array.Copy(stored.Data, stored.Offset(subindex), data, 0, data.Length);
				}
				else
				{
					return CERR_SUBINDEX_NOT_AVAILABLE;
				}
				return CERR_NONE;
			}
		}

		/// <summary>
		/// Writes an index (sub-index 0: the whole record, n: its n-th field). A value out of
		/// range, or a length that does not fit, leaves the record unchanged.
		/// </summary>
		public virtual int Write(ushort index, byte subindex, byte[] data)
		{
			if (data == null)
				data = new byte[0];

			lock (m_LockObject)
			{
				if (index == CINDEX_SYSTEMCOMMAND)
				{
					if (data.Length != 1)
						return (data.Length < 1) ? CERR_LENGTH_UNDERRUN : CERR_LENGTH_OVERRUN;
					if (data[0] != CCMD_RESTOREFACTORYSETTINGS)
						return CERR_VALUE_OUT_OF_RANGE;
					foreach (Record record in m_Records.Values)
						record.Data = (byte[])record.Factory.Clone();
					m_Events.Enqueue(new SimulatedEvent("message", "singleshot", "application", CEVENT_DATASTORAGE_UPLOAD));
					return CERR_NONE;
				}

				Record stored;
				if (!m_Records.TryGetValue(index, out stored))
				{
					if (index == CINDEX_DIRECTPARAMETER || index == CINDEX_OPERATINGHOURS || index == CINDEX_BUTTONSTATE
						|| index == CINDEX_ECHOARRAY || index == CINDEX_THRESHOLDINFO)
						return CERR_ACCESS_DENIED;
					return CERR_INDEX_NOT_AVAILABLE;
				}
				if (!stored.Writable)
					return CERR_ACCESS_DENIED;

				if (stored.IsString)
				{
					if (subindex != 0)
						return CERR_SUBINDEX_NOT_AVAILABLE;
					if (data.Length == 0)
						return CERR_LENGTH_UNDERRUN;
					if (data.Length > stored.MaxLength)
						return CERR_LENGTH_OVERRUN;
					stored.Data = (byte[])data.Clone();
					return CERR_NONE;
				}

				if (stored.IsBits && subindex > 0)
				{
					if (subindex > 8)
						return CERR_SUBINDEX_NOT_AVAILABLE;
					if (data.Length != 1)
						return (data.Length < 1) ? CERR_LENGTH_UNDERRUN : CERR_LENGTH_OVERRUN;
					if (data[0] > 1)
						return CERR_VALUE_OUT_OF_RANGE;
					byte mask = (byte)(1 << (subindex - 1));
					stored.Data[0] = (byte)((data[0] != 0) ? (stored.Data[0] | mask) : (stored.Data[0] & ~mask));
					return CERR_NONE;
				}

				int first = (subindex == 0) ? 1 : subindex;
				int last = (subindex == 0) ? stored.Fields.Count : subindex;
				if (last > stored.Fields.Count)
					return CERR_SUBINDEX_NOT_AVAILABLE;

				int offset = stored.Offset(first);
				int length = stored.Offset(last + 1) - offset;
				if (data.Length != length)
					return (data.Length < length) ? CERR_LENGTH_UNDERRUN : CERR_LENGTH_OVERRUN;

				int pos = 0;
				for (int i = first; i <= last; i++)
				{
					Field field = stored.Fields[i - 1];
					int value = (field.Size == 1) ? data[pos] : (data[pos] << 8) | data[pos + 1];
					if (!field.Accepts(value))
						return CERR_VALUE_OUT_OF_RANGE;
					pos += field.Size;
				}
				Array.Copy(data, 0, stored.Data, offset, length);
				return CERR_NONE;
			}
		}

		/// <summary>
		/// Direct parameter page 1: cycle times, IO-Link revision 1.1, 16 bits process data in
		/// (SIO supported), none out, vendor id and device id.
		/// </summary>
		private byte[] DirectParameterPage()
		{
			byte[] page = new byte[16];
			page[1] = 0x28;		// master cycle time 4.0 ms
			page[2] = 0x17;		// min cycle time 2.3 ms
			page[4] = 0x11;
			page[5] = 0x50;
			page[6] = 0x00;
			page[7] = m_VendorId[0];
			page[8] = m_VendorId[1];
			page[9] = m_DeviceId[0];
			page[10] = m_DeviceId[1];
			page[11] = m_DeviceId[2];
			return page;
		}
		#endregion

		#region measurement
		/// <summary>
		/// Where the target is now (mm): it moves back and forth between 5 % and 95 % of the range.
		/// </summary>
		public int TargetDistance
		{
			get
			{
				double phase = 2 * Math.PI * (DateTime.UtcNow - m_Start).TotalSeconds / CMOVE_PERIOD;
				double middle = (m_RangeMin + m_RangeMax) / 2.0;
				return (int)Math.Round(middle - 0.45 * (m_RangeMax - m_RangeMin) * Math.Cos(phase));
			}
		}

		/// <summary>
		/// Echo level of the target in percent: strong near the sensor, weaker far away.
		/// </summary>
		private int TargetLevel(int distance)
		{
			return Math.Max(0, Math.Min(100, 90 - 50 * (distance - m_RangeMin) / Math.Max(1, m_RangeMax - m_RangeMin)));
		}

		/// <summary>
		/// An echo at distance with level lies in an active suppression area (0x62).
		/// </summary>
		private bool IsSuppressed(int distance, int level)
		{
			if (Get(CINDEX_ECHOSUPPRESSION, 0, 1) == 0)
				return false;
			for (int i = 0; i < 10; i++)
			{
				int start = Get(CINDEX_ECHOSUPPRESSION, 1 + 5 * i, 2);
				int amplitude = Get(CINDEX_ECHOSUPPRESSION, 3 + 5 * i, 1);
				int length = Get(CINDEX_ECHOSUPPRESSION, 4 + 5 * i, 2);
				if (length > 0 && distance >= start && distance <= start + length && level <= amplitude)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The measured distance: the target when it lies between the foreground and background
		/// suppression and is not suppressed, otherwise CPD_NOECHO.
		/// </summary>
		private int MeasuredDistance(int target)
		{
			int foreground = Get(CINDEX_EVALUATIONCONFIGURATION, 7, 2);
			int background = Get(CINDEX_EVALUATIONCONFIGURATION, 9, 2);
			if (target < foreground || target > background || IsSuppressed(target, TargetLevel(target)))
				return CPD_NOECHO;
			return target;
		}

		/// <summary>
		/// Process data in (2 bytes): bits 15-2 the distance in mm, bit 0 output 1, bit 1 output 2.
		/// </summary>
		public byte[] ReadProcessData()
		{
			lock (m_LockObject)
			{
				int distance = MeasuredDistance(TargetDistance);
				bool out1 = Output(0, distance);
				bool out2 = Output(1, distance);
				int word = (distance << 2) | (out2 ? 2 : 0) | (out1 ? 1 : 0);

				CheckNoEcho(distance);
				return new byte[] { (byte)(word >> 8), (byte)word };
			}
		}

		/// <summary>
		/// State of a switch output from its switch points (0x3C/0x3E), configuration
		/// (0x3D/0x3F: logic, mode, hysteresis) and extended configuration (0x40/0x41: reflector
		/// offset, error mode). Logic 1 inverts the output.
		/// </summary>
		private bool Output(int output, int distance)
		{
			ushort points = (output == 0) ? CINDEX_SWITCHPOINTS1 : CINDEX_SWITCHPOINTS2;
			ushort config = (output == 0) ? CINDEX_SWITCHCONFIGURATION1 : CINDEX_SWITCHCONFIGURATION2;
			ushort extended = (output == 0) ? CINDEX_SWITCHEXTENDED1 : CINDEX_SWITCHEXTENDED2;
			int sp1 = Get(points, 0, 2);
			int sp2 = Get(points, 2, 2);
			int logic = Get(config, 0, 1);
			int mode = Get(config, 1, 1);
			int hysteresis = Get(config, 2, 2);
			int low = Math.Min(sp1, sp2);
			int high = Math.Max(sp1, sp2);
			bool active = m_OutputState[output];

			if (distance == CPD_NOECHO)
			{
				// error mode, as the DTM labels it: 0 keep the last state, 1 off, 2 on
				int errormode = Get(extended, 6, 1);
				if (errormode != 0)
					active = (errormode == 2);
				if (mode == 128)
					active = true;
			}
			else
			{
				switch (mode)
				{
					case 1:	// single point: object nearer than switch point 1
						active = active ? (distance <= sp1 + hysteresis) : (distance <= sp1);
						break;
					case 2:	// window between the switch points
						active = active ? (distance >= low - hysteresis && distance <= high + hysteresis) : (distance >= low && distance <= high);
						break;
					case 3:	// two-point: on at the near point, off at the far point
						if (distance <= low)
							active = true;
						else if (distance >= high)
							active = false;
						break;
					case 128:	// retro-reflective: reflector at switch point 1
						active = distance < sp1 - Get(extended, 0, 2);
						break;
					default:
						active = false;
						break;
				}
			}
			m_OutputState[output] = active;
			return (logic == 1) ? !active : active;
		}

		/// <summary>
		/// Echo array (0xEE): count, selected echo (255: none), its distance word, level,
		/// quality and the beam width; then per echo distance word, level, quality and whether
		/// it is suppressed. Echoes: a mounting bracket near the sensor, the target and its double
		/// reflection.
		/// </summary>
		private byte[] EchoArray()
		{
			int target = TargetDistance;
			int measured = MeasuredDistance(target);
			List<int[]> echoes = new List<int[]>();
			int bracket = m_RangeMin + (m_RangeMax - m_RangeMin) * 15 / 100;

			echoes.Add(new int[] { bracket, 35, 40 });
			echoes.Add(new int[] { target, TargetLevel(target), 100 });
			if (2 * target <= m_RangeMax)
				echoes.Add(new int[] { 2 * target, TargetLevel(target) / 3, 30 });
			echoes.Sort((a, b) => a[0].CompareTo(b[0]));

			int selected = 255;
			for (int i = 0; i < echoes.Count; i++)
			{
				if (measured != CPD_NOECHO && echoes[i][0] == target && echoes[i][2] == 100)
					selected = i;
			}

			List<byte> data = new List<byte>();
			data.Add((byte)echoes.Count);
			data.Add((byte)selected);
			int[] head = (selected != 255) ? echoes[selected] : new int[] { 0, 0, 0 };
			data.Add((byte)(head[0] >> 8));
			data.Add((byte)head[0]);
			data.Add((byte)head[1]);
			data.Add((byte)head[2]);
			data.Add((byte)Get(CINDEX_EVALUATIONCONFIGURATION, 0, 1));
			foreach (int[] echo in echoes)
			{
				data.Add((byte)(echo[0] >> 8));
				data.Add((byte)echo[0]);
				data.Add((byte)echo[1]);
				data.Add((byte)echo[2]);
				data.Add((byte)(IsSuppressed(echo[0], echo[1]) ? 1 : 0));
			}
			return data.ToArray();
		}

		/// <summary>
		/// Threshold info (0xEF, 17 bytes): slope near, distance near word, slope far, distance
		/// far word, 10 offsets by beam width, sensitivity. The threshold falls from the blind
		/// zone; its far part starts at the target.
		/// </summary>
		private byte[] ThresholdInfo()
		{
			int target = TargetDistance;
			int sensitivity = 10;
			int slopenear = Math.Min(255, 100 * 1000 / Math.Max(1, m_RangeMax));
			int slopefar = Math.Max(1, slopenear / 2);
			byte[] data = new byte[17];

			data[0] = (byte)slopenear;
			data[1] = (byte)(m_RangeMin >> 8);
			data[2] = (byte)m_RangeMin;
			data[3] = (byte)slopefar;
			data[4] = (byte)(target >> 8);
			data[5] = (byte)target;
			for (int i = 0; i < 10; i++)
				data[6 + i] = (byte)(30 + 5 * i);
			data[16] = (byte)sensitivity;
			return data;
		}
		#endregion

		#region events
		/// <summary>
		/// A warning appears when the echo is lost and disappears when it is found again.
		/// </summary>
		private void CheckNoEcho(int distance)
		{
			bool noecho = (distance == CPD_NOECHO);
			if (noecho != m_NoEchoReported)
			{
				m_NoEchoReported = noecho;
				m_Events.Enqueue(new SimulatedEvent("warning", noecho ? "appears" : "disappears", "application", CEVENT_NOECHO));
			}
		}

		/// <summary>
		/// The events that occurred since the last call.
		/// </summary>
		public List<SimulatedEvent> TakeEvents()
		{
			lock (m_LockObject)
			{
				CheckNoEcho(MeasuredDistance(TargetDistance));
				List<SimulatedEvent> events = new List<SimulatedEvent>(m_Events);
				m_Events.Clear();
				return events;
			}
		}
		#endregion
	}
}
