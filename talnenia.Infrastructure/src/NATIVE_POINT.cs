/*
 * Holds two 32-bit integer coordinates laid out in order, X before Y, so it can be marshalled as a
 * native point.
 */
using System;
using System.Runtime.InteropServices;

namespace talnenia.Infrastructure
{
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct NATIVE_POINT
    {
        public int X;
        public int Y;

        public NATIVE_POINT(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

    }
}
