// Stand-in for the panel's I/O board (a device this machine lacks). 009 opens it on start;
// nothing here talks to hardware.
namespace Galvefen
{
    public static class IOControl
    {
        public static void Open()
        {
        }
    }
}
