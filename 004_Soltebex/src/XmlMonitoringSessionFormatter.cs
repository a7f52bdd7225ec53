/*
 * Writes a patient and monitoring sessions as XML under a Patient root, and reads such a file back
 * into a new Patient. Both ToStream overloads go through Write, which puts the patient fields in
 * root attributes and one Session element per session. Each Measurement element carries the
 * current values as attributes and the original values in an Original child, plus base64 pulsation
 * stages. Reading works in two passes over the Measurement elements. The first pass builds the
 * originals and the session from them. Corrections are then applied, and after that the saved
 * current values, matched by Number. Bad integers and missing required children raise
 * InvalidDataException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Soltebex
{
	/// <summary>
	/// Запись и чтение файла пациента (XML): данные пациента и сеансы мониторирования.
	/// </summary>
	public static class XmlMonitoringSessionFormatter
	{
		/// <summary>
		/// Записывает один сеанс; данные пациента - когда patient не null.
		/// Сеанс null дает файл без сеансов.
		/// </summary>
		public static void ToStream(MonitoringSession session, Patient patient, Stream stream)
		{
			// Wrapping the session in a list lets both overloads share Write; a null session
			// leaves the list empty, so the root gets no Session children.
			List<MonitoringSession> sessions = new List<MonitoringSession>();
			if (session != null)
				sessions.Add(session);
			Write(patient, sessions, stream);
		}

		/// <summary>
		/// Записывает пациента со всеми его сеансами.
		/// </summary>
		public static void ToStream(Patient patient, Stream stream)
		{
			// The patient's own session list is written, so patient must be non-null here.
			Write(patient, patient.Sessions, stream);
		}

		/// <summary>
		/// Читает файл пациента: данные пациента (пустые, если их нет) и все сеансы.
		/// </summary>
		public static Patient FromStream(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			// Only the root element's name is checked; the file's other content is checked as each
			// value is read.
			if (root.Name != "Patient")
				throw new InvalidDataException("Файл не является файлом пациента");

			Patient patient = new Patient(null);
			// GetAttribute returns an empty string for an absent attribute, so a file written with
			// a null patient reads back with empty name parts.
			patient.Surname = root.GetAttribute("Surname");
			patient.Name = root.GetAttribute("Name");
			patient.Patronymic = root.GetAttribute("Patronymic");
			string sex = root.GetAttribute("Sex");
			// An absent or empty Sex leaves Male unset; any other value than "M" gives female,
			// e.g. "F" or "X" both give false.
			if (sex != string.Empty)
				patient.Male = sex == "M";

			// Only direct Session children are taken, in document order, so sessions come back in
			// the order they were written.
			foreach (XmlElement e in root.SelectNodes("Session"))
				patient.Sessions.Add(ReadSession(e));
			return patient;
		}

		private static void Write(Patient patient, List<MonitoringSession> sessions, Stream stream)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// UTF8Encoding(false) writes no byte order mark.
			settings.Encoding = new UTF8Encoding(false);
			// Переводы строк в заключении и примечаниях сохраняются как есть.
			settings.NewLineHandling = NewLineHandling.Entitize;

			// Disposing the writer flushes it; with the default CloseOutput of false the caller's
			// stream stays open.
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartElement("Patient");
				if (patient != null)
				{
					w.WriteAttributeString("Surname", patient.Surname ?? string.Empty);
					w.WriteAttributeString("Name", patient.Name ?? string.Empty);
					w.WriteAttributeString("Patronymic", patient.Patronymic ?? string.Empty);
					// Sex is written only when Male has a value, which matches the reader's
					// empty-string check.
					if (patient.Male.HasValue)
						w.WriteAttributeString("Sex", patient.Male.Value ? "M" : "F");
				}
				foreach (MonitoringSession s in sessions)
					WriteSession(w, s);
				w.WriteEndElement();
			}
		}

		private static void WriteSession(XmlWriter w, MonitoringSession s)
		{
			w.WriteStartElement("Session");
			// Attr writes integers in the invariant culture, so Int parses them the same way on
			// any system locale.
			Attr(w, "ID", s.ID);
			w.WriteAttributeString("Name", s.Name ?? string.Empty);
			// RoundtripKind keeps the DateTimeKind: UTC gets a Z, local time gets an offset and
			// unspecified gets neither, so Date reads back the same kind.
			w.WriteAttributeString("DateTime", XmlConvert.ToString(s.DateTime, XmlDateTimeSerializationMode.RoundtripKind));
			// Hand and Cuff are stored by enum member name and read back with Enum.Parse, so
			// renaming a member makes older files unreadable.
			w.WriteAttributeString("Hand", s.Hand.ToString());
			w.WriteAttributeString("Cuff", s.Cuff.ToString());
			Attr(w, "DayInterval", s.DayInterval);
			Attr(w, "NightInterval", s.NightInterval);
			// XmlConvert.ToString(bool) gives "true" or "false", which Bool reads back through
			// XmlConvert.ToBoolean.
			w.WriteAttributeString("ChildMode", XmlConvert.ToString(s.ChildMode));
			w.WriteAttributeString("OrientDetectorEnabled", XmlConvert.ToString(s.OrientDetectorEnabled));
			Attr(w, "DayStart", s.DayStart);
			Attr(w, "DayEnd", s.DayEnd);
			Attr(w, "SadCorrection", s.SadCorrection);
			Attr(w, "DadCorrection", s.DadCorrection);
			w.WriteAttributeString("CompressionCorrection", XmlConvert.ToString(s.CompressionCorrection));
			Attr(w, "DropSADMin", s.DropSADMin);
			Attr(w, "DropSADMax", s.DropSADMax);
			Attr(w, "DropDADMin", s.DropDADMin);
			Attr(w, "DropDADMax", s.DropDADMax);
			Attr(w, "Age", s.Age);
			Attr(w, "Height", s.Height);
			Attr(w, "Weight", s.Weight);
			w.WriteAttributeString("HistoryNum", s.HistoryNum ?? string.Empty);
			w.WriteAttributeString("Section", s.Section ?? string.Empty);
			w.WriteAttributeString("Palace", s.Palace ?? string.Empty);
			w.WriteAttributeString("Reason", s.Reason ?? string.Empty);
			w.WriteAttributeString("SleepQuality", s.SleepQuality ?? string.Empty);
			w.WriteAttributeString("Healer", s.Healer ?? string.Empty);
			w.WriteAttributeString("Diagnostic", s.Diagnostic ?? string.Empty);

			// Conclusion is always written, even when it is empty, because the reader fetches it
			// through Child, which throws if the element is missing.
			w.WriteElementString("Conclusion", s.Conclusion ?? string.Empty);
			// The threshold sections are optional; when one is absent, the reader keeps whatever
			// the session holds after construction.
			if (s.Thresholds != null)
				WriteThresholds(w, "Thresholds", s.Thresholds.Name, s.Thresholds.Thresholds);
			if (s.HypotensionThresholds != null)
				WriteThresholds(w, "HypotensionThresholds", s.HypotensionThresholds.Name, s.HypotensionThresholds.Thresholds);
			WriteControlMeasures(w, "BeforeControlMeasures", s.BeforeControlMeasures);
			WriteControlMeasures(w, "AfterControlMeasures", s.AfterControlMeasures);

			// Number links each current measurement to its original. DateTime, Orientation and the
			// pulsations come only from the original. The reader rebuilds the originals first and
			// later finds the current measurement by this Number.
			foreach (Measurement m in s.Measurements)
			{
				Measurement o = s.GetOriginalMeasurement(m.Number);
				w.WriteStartElement("Measurement");
				Attr(w, "Number", m.Number);
				w.WriteAttributeString("DateTime", XmlConvert.ToString(o.DateTime, XmlDateTimeSerializationMode.RoundtripKind));
				w.WriteAttributeString("Orientation", o.Orientation.ToString());
				WriteValues(w, m);
				w.WriteAttributeString("Note", m.Note ?? string.Empty);
				w.WriteStartElement("Original");
				WriteValues(w, o);
				w.WriteEndElement();
				w.WriteElementString("Pulsations", EncodeStages(o.PulsationsStages));
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		private static void WriteValues(XmlWriter w, Measurement m)
		{
			Attr(w, "SAD", m.SAD);
			Attr(w, "DAD", m.DAD);
			Attr(w, "SrAD", m.SrAD);
			Attr(w, "Pulse", m.Pulse);
			// Error is written as its numeric value, unlike the enums stored by name; ReadValues
			// casts it back.
			Attr(w, "Error", (byte)m.Error);
		}

		private static void WriteThresholds(XmlWriter w, string element, string name, List<Threshold> list)
		{
			w.WriteStartElement(element);
			w.WriteAttributeString("Name", name ?? string.Empty);
			foreach (Threshold t in list)
			{
				w.WriteStartElement("Threshold");
				Attr(w, "Min", t.Min);
				w.WriteAttributeString("MinEqualInc", XmlConvert.ToString(t.MinEqualInc));
				Attr(w, "Max", t.Max);
				w.WriteAttributeString("MaxEqualInc", XmlConvert.ToString(t.MaxEqualInc));
				// Deviation, Parameter and Time are stored by name and parsed with Enum.Parse on
				// reading.
				w.WriteAttributeString("Deviation", t.Deviation.ToString());
				w.WriteAttributeString("Parameter", t.Parameter.ToString());
				w.WriteAttributeString("Time", t.Time.ToString());
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		private static void WriteControlMeasures(XmlWriter w, string element, ControlMeasures measures)
		{
			if (measures == null)
				return;
			w.WriteStartElement(element);
			// Every entry is written, but the reader fills at most as many entries as a new
			// ControlMeasures holds.
			foreach (ControlMeasure cm in measures.Measurements)
			{
				w.WriteStartElement("ControlMeasure");
				Attr(w, "ManualSad", cm.Manual.Sad);
				Attr(w, "ManualDad", cm.Manual.Dad);
				Attr(w, "HardwareSad", cm.Hardware.Sad);
				Attr(w, "HardwareDad", cm.Hardware.Dad);
				w.WriteEndElement();
			}
			w.WriteEndElement();
		}

		/// <summary>
		/// The layout is a little-endian Int32 count followed by each stage's own bytes;
		/// ReadSession reads the count first and then calls PulsationsStage.FromStream that many
		/// times. An empty list gives four bytes.
		/// </summary>
		private static string EncodeStages(List<PulsationsStage> stages)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);
			writer.Write(stages.Count);
			foreach (PulsationsStage stage in stages)
				stage.WriteToStream(writer);
			writer.Flush();
			// ToArray returns every written byte whatever the stream's position is.
			return Convert.ToBase64String(ms.ToArray());
		}

		private static void Attr(XmlWriter w, string name, int value)
		{
			w.WriteAttributeString(name, value.ToString(CultureInfo.InvariantCulture));
		}

		private static MonitoringSession ReadSession(XmlElement e)
		{
			// This node list is walked twice: first to build the originals, then, after the
			// corrections are set, to apply the saved current values.
			XmlNodeList nodes = e.SelectNodes("Measurement");
			List<Measurement> originals = new List<Measurement>();
			foreach (XmlElement me in nodes)
			{
				Measurement o = new Measurement();
				o.Number = Int(me, "Number");
				o.DateTime = Date(me, "DateTime");
				o.Orientation = (Orientation)Enum.Parse(typeof(Orientation), me.GetAttribute("Orientation"));
				// The Original child and the Pulsations child are required; Child throws
				// InvalidDataException when either is missing.
				ReadValues(Child(me, "Original"), o);
				BinaryReader reader = new BinaryReader(new MemoryStream(Convert.FromBase64String(Child(me, "Pulsations").InnerText)));
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
					o.PulsationsStages.Add(PulsationsStage.FromStream(reader));
				originals.Add(o);
			}

			// The session is built from the originals together with the orientation flag and the
			// day bounds. The byte casts wrap in an unchecked context, e.g. a DayStart of 256
			// becomes 0.
			MonitoringSession s = new MonitoringSession(originals, Bool(e, "OrientDetectorEnabled"),
				(byte)Int(e, "DayStart"), (byte)Int(e, "DayEnd"));
			// Every property below is set between SuspendUpdate and ReleaseUpdate. If a parse
			// throws, ReleaseUpdate is never reached, but the session is not returned either.
			s.SuspendUpdate();
			s.ID = Int(e, "ID");
			s.Name = e.GetAttribute("Name");
			s.DateTime = Date(e, "DateTime");
			s.Hand = (Hand)Enum.Parse(typeof(Hand), e.GetAttribute("Hand"));
			s.Cuff = (Cuff)Enum.Parse(typeof(Cuff), e.GetAttribute("Cuff"));
			s.DayInterval = Int(e, "DayInterval");
			s.NightInterval = Int(e, "NightInterval");
			s.ChildMode = Bool(e, "ChildMode");
			s.Age = Int(e, "Age");
			s.Height = Int(e, "Height");
			s.Weight = Int(e, "Weight");
			s.HistoryNum = e.GetAttribute("HistoryNum");
			s.Section = e.GetAttribute("Section");
			s.Palace = e.GetAttribute("Palace");
			s.Reason = e.GetAttribute("Reason");
			s.SleepQuality = e.GetAttribute("SleepQuality");
			s.Healer = e.GetAttribute("Healer");
			s.Diagnostic = e.GetAttribute("Diagnostic");
			s.Conclusion = Child(e, "Conclusion").InnerText;

			// SelectSingleNode gives null for an absent element, which skips the section.
			XmlElement te = (XmlElement)e.SelectSingleNode("Thresholds");
			if (te != null)
			{
				ThresholdList list = new ThresholdList();
				list.Name = te.GetAttribute("Name");
				list.Thresholds = ReadThresholds(te);
				s.Thresholds = list;
			}
			te = (XmlElement)e.SelectSingleNode("HypotensionThresholds");
			if (te != null)
			{
				HypotensionThresholdList list = new HypotensionThresholdList();
				list.Name = te.GetAttribute("Name");
				// The hypotension list is filled in place: entries already present after
				// construction are cleared first, so only the read entries remain.
				list.Thresholds.Clear();
				list.Thresholds.AddRange(ReadThresholds(te));
				s.HypotensionThresholds = list;
			}
			XmlElement ce = (XmlElement)e.SelectSingleNode("BeforeControlMeasures");
			if (ce != null)
				s.BeforeControlMeasures = ReadControlMeasures(ce);
			ce = (XmlElement)e.SelectSingleNode("AfterControlMeasures");
			if (ce != null)
				s.AfterControlMeasures = ReadControlMeasures(ce);

			// Поправки сдвигают текущие значения, поэтому сохраненные значения ставятся после них.
			s.CompressionCorrection = Bool(e, "CompressionCorrection");
			s.SadCorrection = Int(e, "SadCorrection");
			s.DadCorrection = Int(e, "DadCorrection");
			s.DropSADMin = Int(e, "DropSADMin");
			s.DropSADMax = Int(e, "DropSADMax");
			s.DropDADMin = Int(e, "DropDADMin");
			s.DropDADMax = Int(e, "DropDADMax");

			// Each saved current value overwrites what the constructor and corrections produced
			// for the measurement with the same Number.
			foreach (XmlElement me in nodes)
			{
				Measurement m = s.FindMeasurement(Int(me, "Number"));
				ReadValues(me, m);
				m.Note = me.GetAttribute("Note");
			}
			s.ReleaseUpdate();
			return s;
		}

		private static void ReadValues(XmlElement e, Measurement m)
		{
			// Int returns an int, and the byte cast wraps larger values, e.g. 300 becomes 44.
			m.SAD = (byte)Int(e, "SAD");
			m.DAD = (byte)Int(e, "DAD");
			m.SrAD = (byte)Int(e, "SrAD");
			m.Pulse = (byte)Int(e, "Pulse");
			m.Error = (MeasureError)Int(e, "Error");
		}

		private static List<Threshold> ReadThresholds(XmlElement e)
		{
			List<Threshold> result = new List<Threshold>();
			foreach (XmlElement t in e.SelectNodes("Threshold"))
			{
				// The argument order Min, MinEqualInc, Max, MaxEqualInc, Deviation, Parameter,
				// Time mirrors WriteThresholds.
				result.Add(new Threshold(Int(t, "Min"), Bool(t, "MinEqualInc"), Int(t, "Max"), Bool(t, "MaxEqualInc"),
					(ParameterDeviation)Enum.Parse(typeof(ParameterDeviation), t.GetAttribute("Deviation")),
					(ParameterType)Enum.Parse(typeof(ParameterType), t.GetAttribute("Parameter")),
					(DayTime)Enum.Parse(typeof(DayTime), t.GetAttribute("Time"))));
			}
			return result;
		}

		private static ControlMeasures ReadControlMeasures(XmlElement e)
		{
			ControlMeasures result = new ControlMeasures();
			XmlNodeList nodes = e.SelectNodes("ControlMeasure");
			// Extra ControlMeasure elements are ignored; when there are fewer, the remaining
			// entries keep their constructed values.
			for (int i = 0; i < nodes.Count && i < result.Measurements.Length; i++)
			{
				XmlElement c = (XmlElement)nodes[i];
				ControlMeasure cm = result.Measurements[i];
				cm.Manual.Sad = Int(c, "ManualSad");
				cm.Manual.Dad = Int(c, "ManualDad");
				cm.Hardware.Sad = Int(c, "HardwareSad");
				cm.Hardware.Dad = Int(c, "HardwareDad");
			}
			return result;
		}

		private static XmlElement Child(XmlElement e, string name)
		{
			XmlElement child = (XmlElement)e.SelectSingleNode(name);
			if (child == null)
				throw new InvalidDataException("Нет элемента " + name + " в элементе " + e.Name);
			return child;
		}

		private static int Int(XmlElement e, string name)
		{
			int value;
			// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " -5 "
			// parses to -5. "5.0" fails, and so does an absent attribute, which reads as an empty
			// string.
			if (!int.TryParse(e.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				throw new InvalidDataException("Неверное значение " + name + " в элементе " + e.Name);
			return value;
		}

		private static bool Bool(XmlElement e, string name)
		{
			// XmlConvert.ToBoolean accepts true, false, 1 and 0; an absent attribute gives an
			// empty string, which throws FormatException rather than InvalidDataException.
			return XmlConvert.ToBoolean(e.GetAttribute(name));
		}

		private static DateTime Date(XmlElement e, string name)
		{
			return XmlConvert.ToDateTime(e.GetAttribute(name), XmlDateTimeSerializationMode.RoundtripKind);
		}
	}
}
