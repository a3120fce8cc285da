namespace SybeRex
{
    class TestClass
    {
        

    }
}
