/*
 * Two single-byte values named for acknowledgement; any other byte matches neither member.
 */
namespace Devices.Definitions
{
   public enum Message
   {
      ACK = 0x79,
      NACK = 0x1F
   }
}
