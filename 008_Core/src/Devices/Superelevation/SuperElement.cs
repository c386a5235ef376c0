/*
 * Holds one pair of absolute encoder readings and converts their difference into a tilt angle. A
 * reading is created from a raw packet, from two integers, or from a stored key plus a
 * "left$right" message; ComposeMessage and DecomposeMessage convert between the fields and that
 * message. The static settings are written by the superelevation Database when it is configured
 * and are shared by every instance, so GetDegree results depend on the last configuration.
 * GetDegree works through Different and AbsoluteValue, which measure each reading against its
 * initial value and unwrap it across the counter's rollover.
 */
using System;
using Core.Data;

namespace Core.Devices.Superelevation
{
    public class SuperElement : AbElement 
    {
        private int left;
        private int right;

        /// <summary>
        /// compliment is the count range and compliment2 is half of it; the Compliment setter keeps
        /// the pair in step, so change them only through that setter.
        /// </summary>
        private static int compliment = 4096;
        private static int compliment2 = 2048;
        private static int encoderInit0 = 0;
        private static int encoderInit1 = 0;
        private static double perimeter = 298.45;
        private static double encoderspace = 1110.0;

        public int Left
        {
            get { return left; }
        }
        public int Right
        {
            get { return right; }
        }

        /// <summary>
        /// Reads bytes 1 to 3 of the packet (byte 0 is not read), which carry two 12-bit Gray-coded
        /// values: byte 1 plus the high nibble of byte 2, then the low nibble of byte 2 plus byte
        /// 3. The left value is mirrored as compliment minus the decoded count; for example, a
        /// decoded 100 with compliment 4096 becomes 3996.
        /// </summary>
        public SuperElement(byte[] dataPacket)
        {
            key = DateTime.Now.Ticks;
            int[] bit1 = Byte2Bits(dataPacket[1]);
            int[] bit2 = Byte2Bits(dataPacket[2]);
            int[] bit3 = Byte2Bits(dataPacket[3]);
            int[] bit0 = new int[12];
            int[] bit01 = new int[12];


            for (int i = 0; i < 8; i++)
                bit0[i] = bit1[i];
            for (int i = 0; i < 4; i++)
                bit0[i + 8] = bit2[i];
            for (int i = 0; i < 4; i++)
                bit01[i] = bit2[i + 4];
            for (int i = 0; i < 8; i++)
                bit01[i + 4] = bit3[i];

            int[] left = Gray2BinaryCode(bit0);
            int[] right = Gray2BinaryCode(bit01);

            this.left = compliment - Binary2DecimalLSB(left);
            this.right = Binary2DecimalLSB(right);
        }

        /// <summary>
        /// Returns the bits most significant first, so index 0 holds the 0x80 bit.
        /// </summary>
        private int[] Byte2Bits(byte b)
        {
            int[] bits = new int[8];
            for(int i=128,  j=0; i > 0; i /=2 , j++)
            {  
                if((b & i) != 0)   
                    bits[j] = 1; 
                if((b & i) == 0)   
                    bits[j] = 0;  
            }                
            return bits;
        }

        /// <summary>
        /// Index 0 carries the highest weight, 2^(n-1), matching the Byte2Bits order; for example,
        /// {1,0,0} gives 4.
        /// </summary>
        private int Binary2DecimalLSB(int[] bits)
        {
            int sum = 0;
            for (int i = 0; i < bits.Length; i++)
                sum += (int)(bits[i] * Math.Pow(2, bits.Length - i - 1));
            return sum;
        }
        private int Binary2DecimalMSB(int[] bits)
        {
            int sum = 0;
            for (int i = 0; i < bits.Length; i++)
                sum += (int)(bits[i] * Math.Pow(2, i));
            return sum;
        }
        /// <summary>
        /// Each binary bit is the Gray bit XOR the previous binary bit, working from the most
        /// significant end; for example, Gray {1,1,0} decodes to {1,0,0}.
        /// </summary>
        private int[] Gray2BinaryCode(int[] gray)
        {
            int[] bin = new int[gray.Length];

            if (gray.Length > 0)
                bin[0] = gray[0];

            for (int i = 1; i < gray.Length; i++)
                bin[i] = gray[i] ^ bin[i - 1];
            return bin;
        }

        public SuperElement(int value0, int value1)
        {
            key = DateTime.Now.Ticks;
            left = value0;
            right = value1;
            ComposeMessage();
        }
        /// <summary>
        /// Rebuilds an element from its stored key text and message; the message must hold two
        /// integers separated by '$'.
        /// </summary>
        public SuperElement(string key, string message)
        {
            this.key = Convert.ToInt64(key);
            this.message = message;
            DecomposeMessage();
        }

        public override string ComposeMessage()
        {
            return message = left.ToString() + "$" + right.ToString();
        }

        public override void DecomposeMessage()
        {
            string[] sub = message.Split(new char[] { '$' });
            int index = 0;
            this.left = Convert.ToInt32(sub[index++]);
            this.right = Convert.ToInt32(sub[index++]);
        }

        protected override string MessageHeader()
        {
            return "Value1 $ Value2";
        }

        public override string ExportString(object[] objects)
        {
            throw new NotImplementedException();
        }

        public override string ExportHeader()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Copies through the key and message strings, so the copy reflects the message as last
        /// composed or loaded rather than the current fields.
        /// </summary>
        public SuperElement Clone()
        {
            return new SuperElement(key.ToString(), message);
        }

        public static int Compliment
        {
            set { compliment = value; compliment2 = value / 2; }
        }

        public static int EncoderInit0
        {
            set { encoderInit0 = value; }
        }

        public static int EncoderInit1
        {
            set { encoderInit1 = value; }
        }

        public static double Perimeter
        {
            set { perimeter = value;}
        }

        public static double EncoderSpace
        {
            set { encoderspace = value; }
        }

        /// <summary>
        /// Returns value minus encoderInit folded into the range -compliment2 to compliment2, so a
        /// crossing of the counter's zero is not read as a near-full-range jump. For example, with
        /// compliment 4096, value 10 and init 4000 give -3990 + 4096 = 106.
        /// </summary>
        private int AbsoluteValue(int value, int encoderInit)
        {
            int diff = value - encoderInit;
            if(compliment2 < diff)
                diff -= compliment;
            else
                if(diff < -compliment2)
                    diff += compliment;
            return diff;
        }

        /// <summary>
        /// Right offset minus left offset, both unwrapped by AbsoluteValue.
        /// </summary>
        public int Different()
        {
            return AbsoluteValue(right, encoderInit1) - AbsoluteValue(left, encoderInit0);
        }

        /// <summary>
        /// Scales the count difference to a distance (perimeter × diff / compliment) and takes the
        /// arctangent of that distance over encoderspace. For example, with perimeter 298.45,
        /// compliment 4096, encoderspace 1200 and diff 1024, dis ≈ 74.61 and the angle ≈ 3.56°.
        /// </summary>
        public double GetDegree()
        {
            int diff = Different();
            double dis = perimeter * ((double)diff / (double)compliment);
            return Math.Atan(dis / encoderspace) * 180.0/ Math.PI ;
        }
    }
}
