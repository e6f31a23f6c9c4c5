/*
 * Size is an immutable byte count with binary conversions, where 0.0009765625 is 1/1024, and a
 * short readable form. Dynamic divides by 1024 at most three times and picks a unit label by how
 * many divisions happened. ToString gives an empty string for zero. The operators add and subtract
 * raw byte counts and convert to long implicitly.
 */
using System.IO;
namespace RALNEZO
{
    public struct Size
    {
        private readonly long _sizeInBytes;

        public Size(long sizeInBytes)
        {
            this._sizeInBytes = sizeInBytes;
        }

        public double SizeInKB
        {
            get { return _sizeInBytes*0.0009765625; }
        }

        public double SizeInMB
        {
            get { return _sizeInBytes*0.0009765625*0.0009765625; }
        }

        public double SizeInGB
        {
            get { return _sizeInBytes*0.0009765625*0.0009765625*0.0009765625; }
        }

        public long SizeInBytes
        {
            get { return _sizeInBytes; }
        }

        public string Dynamic(int decimals = 1)
        {
            // The counter starts one above the number of allowed divisions. After the loop it
            // holds 3 when no division happened, 2 after one, 1 after two and 0 after three, and
            // it indexes units.
            int i = 4;
            double size = _sizeInBytes;
            // For example, 1500 bytes gives 1.46 at i = 2, and 2,000,000 bytes gives 1953.1 and
            // then 1.91 at i = 1. Only values above 999 are divided.
            while (--i > 0)
                if (size > 999)
                    size = size/1024.0;
                else break;

            var units = new[] {StringTable.Get(-963470783), StringTable.Get(-963470770), StringTable.Get(-963470761), StringTable.Get(-963470756)};
            // The inner Format builds a format string from the decimals count and the unit, and
            // the outer Format applies it to the scaled value.
            return string.Format(string.Format(StringTable.Get(-963470748), decimals, units[i]), size);
        }

        public static Size GetFromFile(string filePath)
        {
            return new Size(new FileInfo(filePath).Length);
        }

        public override string ToString()
        {
            // Zero bytes gives an empty string rather than a zero with a unit.
            if (_sizeInBytes != 0L)
                return Dynamic();
            return string.Empty;
        }

        // Operators:
        public static implicit operator long(Size size)
        {
            return size.SizeInBytes;
        }

        public static Size operator +(Size a, Size b)
        {
            // Plain long arithmetic on the byte counts; a negative result from subtraction is kept
            // as it is.
            return new Size(a.SizeInBytes + b.SizeInBytes);
        }

        public static Size operator -(Size a, Size b)
        {
            return new Size(a.SizeInBytes - b.SizeInBytes);
        }
    }
}
