namespace PlcStandIn
{
    static class Program
    {
        static void Main() { }
    }
}
