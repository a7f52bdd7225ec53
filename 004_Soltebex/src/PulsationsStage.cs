/*
 * Holds one pulsation stage: two amplitude bytes, gain, threshold, pressure and an oscillogram
 * byte array. WriteToStream and FromStream share one binary layout: a1, a2, gain and thr as single
 * bytes, pressure as Int32, then an Int32 length followed by that many oscillogram bytes. Clone
 * gives the copy its own array. MaxOSC and MinOSC scan the array on each call.
 */
using System;
using System.IO;

namespace Soltebex
{
    [Serializable]
    public class PulsationsStage
    {
        public PulsationsStage()
        {
            // Starting with an empty array lets MaxOSC, MinOSC and Clone work on a new instance.
            osc = new byte[0];
        }

        public void WriteToStream(BinaryWriter writer)
        {
            // The write order is the stream format, and FromStream must read the fields in exactly
            // this order.
            writer.Write(a1);
            writer.Write(a2);

            writer.Write(gain);
            writer.Write(thr);
            writer.Write(pressure);
            // A null array is written as length 0, so reading it back gives an empty array rather
            // than null.
            if (osc == null)
            {
                writer.Write((Int32)0);
            }
            else
            {
                writer.Write((Int32)osc.Length);
                writer.Write(osc);
            }
        }

        public static PulsationsStage FromStream(BinaryReader reader)
        {
            PulsationsStage stage = new PulsationsStage();

            stage.a1 = reader.ReadByte();
            stage.a2 = reader.ReadByte();


            stage.gain = reader.ReadByte();
            stage.thr = reader.ReadByte();
            stage.pressure = reader.ReadInt32();
            int num = reader.ReadInt32();
            // A negative length cannot come from WriteToStream and is rejected.
            if (num < 0)
            {
                throw new InvalidDataException();
            }
            Stream stream = reader.BaseStream;
            // On seekable streams, a length larger than the bytes left fails before the array is
            // allocated. Other streams fail inside ReadByte instead.
            if (stream != null && stream.CanSeek && num > stream.Length - stream.Position)
            {
                throw new EndOfStreamException();
            }
            stage.osc = new byte[num];
            for (int i = 0; i < num; i++)
            {
                stage.osc[i] = reader.ReadByte();
            }
            return stage;
        }


        byte gain;
        byte thr;
        byte[] osc;
        int pressure;

        byte a1;
        byte a2;

        public PulsationsStage Clone()
        {
            PulsationsStage stage = new PulsationsStage();

            stage.a1 = this.a1;
            stage.a2 = this.a2;

            stage.gain = this.gain;
            stage.thr = this.thr;
            stage.pressure = this.pressure;
            // Copies the array so the clone and the original do not share bytes.
            stage.osc = (byte[])this.osc.Clone(); 
            return stage;
        }

        /// <summary>
        /// Усиление
        /// </summary>
        public byte Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        /// <summary>
        /// Порог срабатывания
        /// </summary>
        public byte Thr
        {
            get { return thr; }
            set { thr = value; }
        }

        /// <summary>
        /// Волна осциллограммы
        /// </summary>
        public byte[] OSC
        {
            get { return osc; }
            set { osc = value; }
        }

        /// <summary>
        /// Максимальное значение точки
        /// волны осциллограммы.
        /// </summary>
        public byte MaxOSC
        {
            get 
            {
                // An empty array gives 0.
                byte max = 0;
                for (int i = 0; i < osc.Length; i++)
                {
                    if (max < osc[i])
                    {
                        max = osc[i];
                    }
                }
                return max;
            }
        }

        public byte MinOSC
        {
            get
            {
                // An empty array gives 255.
                byte min = 255;
                for (int i = 0; i < osc.Length; i++)
                {
                    if (min > osc[i])
                    {
                        min = osc[i];
                    }
                }
                return min;
            }
        }
 
        /// <summary>
        /// Давление
        /// </summary>
        public int Pressure
        {
            get { return pressure; }
            set { pressure = value; }
        }
        
        /// <summary>
        /// Амплитуда А1
        /// </summary>
        public byte A1
        {
            get { return a1; }
            set { a1 = value; }
        }

        /// <summary>
        /// Амплитуда А2
        /// </summary>
        public byte A2
        {
            get { return a2; }
            set { a2 = value; }
        }

    }
}
