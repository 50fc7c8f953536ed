/*
 * Declares a callback type that receives a byte array of sent data.
 */
using System;

namespace SelbeRo.Util.ComTest
{
    public delegate void OnSend(Byte[] sendData);
}
