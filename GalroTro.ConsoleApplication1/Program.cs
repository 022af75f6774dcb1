/*
 * Prints a sample string, its Core.Encrypt result and the Core.Decrypt of that result, so the
 * round trip can be compared.
 */
using System;
using GalroTro.BLLDemo;

namespace GalroTro.ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("DLL保护之WinForm演示");
            Console.WriteLine("------------------------------------------------------");

            // Runs once, with i = 0, giving the input "1234567890_0".
            for (int i = 0; i < 1; i++)
            {
                string encryptstring = string.Format("1234567890_{0}", i);
                string rtn_encryptstring = Core.Encrypt(encryptstring);
                string rtn_decryptstring = Core.Decrypt(rtn_encryptstring);

                Console.WriteLine(string.Format("加密字符串：{0}--{1}", encryptstring, rtn_encryptstring));
                Console.WriteLine(string.Format("解密字符串：{0}--{1}", rtn_encryptstring, rtn_decryptstring));
            }

            // Keeps the console open until a key is pressed.
            Console.ReadKey();
        }
    }
}
