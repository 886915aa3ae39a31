using System.IO.Ports;
using System.Threading.Tasks;

namespace JaldeNor {
    /// <summary>
    /// SerialPort async extension methods.
    /// </summary>
    public static class SerialPortExtensions {
        /// <summary>
        /// Read a buffer's worth of data from a SerialPort asynchronously.
        /// </summary>
        public static async Task ReadAsync(
            this SerialPort serialPort,
            byte[] buffer,
            int offset,
            int count) {
            // Loops until count bytes have arrived, since one BaseStream.ReadAsync can return
            // fewer bytes than asked.
            int jumlah_data = count;
            byte[] buffer_data = new byte[count];
            while (jumlah_data > 0) {
                int bytesread = await serialPort.BaseStream.ReadAsync(buffer_data, 0, jumlah_data);
                if (bytesread == 0) throw new System.IO.EndOfStreamException();
                // Each chunk lands right after the bytes already received. Example: count 10,
                // offset 4, first read 6 fills positions 4 to 9; the next chunk starts at 4 + 10 -
                // 4 = 10.
                System.Array.Copy(buffer_data, 0, buffer, offset + count - jumlah_data, bytesread);
                jumlah_data -= bytesread;
            }
        }
        /// <summary>
        /// Returns only after all count bytes are read.
        /// </summary>
        public static async Task<byte[]> ReadAsync(
            this SerialPort serialPort,
            int count) {
            byte[] xdata = new byte[count];
            await serialPort.ReadAsync(xdata, 0, count);
            return xdata;
        }

        /// <summary>
        /// Read a line from a SerialPort asynchronously.
        /// </summary>
        public static async Task<string> ReadLineAsync(
            this SerialPort serialPort) {
            // Reads one byte at a time so nothing past NewLine is taken from the port. Example:
            // with NewLine "\n", "OK\n" returns "OK".
            var buffer = new byte[1];
            string ret = string.Empty;
            do {
                if (await serialPort.BaseStream.ReadAsync(buffer, 0, 1) == 0) throw new System.IO.EndOfStreamException();
                ret += serialPort.Encoding.GetString(buffer);
            } while (!ret.EndsWith(serialPort.NewLine));

            return ret.Substring(0, ret.Length - serialPort.NewLine.Length);
        }


        /// <summary>
        /// Write a line to a SerialPort asynchronously.
        /// </summary>
        public static async Task WriteLineAsync(
            this SerialPort serialPort,
            string str) {
            // NewLine is appended before encoding, so the terminator goes out in the same write
            // and is flushed with it.
            byte[] buffer = serialPort.Encoding.GetBytes(str + serialPort.NewLine);
            await serialPort.BaseStream.WriteAsync(buffer, 0, buffer.Length);
            await serialPort.BaseStream.FlushAsync();
        }

        /// <summary>
        /// Write a command to a SerialPort and read its response.
        /// </summary>
        public static async Task<string> SendCommandAsync(
            this SerialPort serialPort,
            string command) {
            // The response is whatever line arrives next after the write.
            await serialPort.WriteLineAsync(command);
            return await serialPort.ReadLineAsync();
        }
    }
}
