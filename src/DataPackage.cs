/*
 * Converts a command, a name and a message to and from one byte array. The layout is a 12-byte
 * header of three Int32 values (command, name byte count, message byte count) in BitConverter's
 * machine byte order, then the UTF-8 name bytes, then the UTF-8 message bytes. The byte-array
 * constructor reads this layout and ToByte writes it. A null string is written with a count of 0
 * and read back as null, so an empty string also comes back as null.
 */
using System.Collections.Generic;
using System;
using System.Text;

namespace Assets.Plugins
{
    public class DataPackage
    {
        public string strName;
        public string strMessage;
        public Command cmdCommand;

        public DataPackage()
        {
            cmdCommand = Command.Null;
            strMessage = null;
            strName = null;
        }

        public DataPackage(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // An array too short for the header yields the same state as the parameterless
            // constructor, without an exception.
            if (data.Length < 12)
            {
                cmdCommand = Command.Null;
                strMessage = null;
                strName = null;
                return;
            }
            cmdCommand = (Command)BitConverter.ToInt32(data, 0);
            // Both lengths are UTF-8 byte counts, not character counts.
            int nameLen = BitConverter.ToInt32(data, 4);
            int msgLen = BitConverter.ToInt32(data, 8);
            // Computed in long so a huge nameLen cannot overflow; a negative nameLen makes
            // msgStart below 12, inside the header.
            long msgStart = 12L + nameLen;
            // A name must fit after the header: with a 20-byte array, a nameLen of 9 exceeds the 8
            // bytes left, so it is invalid.
            bool nameInvalid = nameLen > 0 && nameLen > data.Length - 12L;
            // With a 20-byte array, nameLen 3 and msgLen 6, the message would end at byte 21, past
            // the end of the array.
            bool msgInvalid = msgLen > 0 && (msgStart < 12 || msgStart + msgLen > data.Length);
            // Any invalid length resets the command as well as both strings.
            if (nameInvalid || msgInvalid)
            {
                cmdCommand = Command.Null;
                strMessage = null;
                strName = null;
                return;
            }
            if(nameLen > 0)
            {
                strName = Encoding.UTF8.GetString(data, 12, nameLen);
            }
            else
            {
                strName = null;
            }
            if(msgLen > 0)
            {
                strMessage = Encoding.UTF8.GetString(data, 12 + nameLen, msgLen);
            }
            else
            {
                strMessage = null;
            }
        }

        public byte[] ToByte()
        {
            List<byte> lst = new List<byte>();
            lst.AddRange(BitConverter.GetBytes((int)cmdCommand));
            if (strName != null)
            {
                // "é" counts as 2 bytes, which matches what the reader expects.
                lst.AddRange(BitConverter.GetBytes(Encoding.UTF8.GetByteCount(strName)));
            }
            else
            {
                lst.AddRange(BitConverter.GetBytes(0));
            }

            if (strMessage != null)
            {
                lst.AddRange(BitConverter.GetBytes(Encoding.UTF8.GetByteCount(strMessage)));
            }
            else
            {
                lst.AddRange(BitConverter.GetBytes(0));
            }

            // The string bodies follow both counts, name first, matching the offsets the
            // constructor reads.
            if(strName != null)
            {
                lst.AddRange(Encoding.UTF8.GetBytes(strName));
            }
            if(strMessage != null)
            {
                lst.AddRange(Encoding.UTF8.GetBytes(strMessage));
            }
            return lst.ToArray();
        }
    }
}
