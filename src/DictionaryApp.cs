/*
 * Holds an internal class whose static Setup method and constructor have empty bodies.
 */
namespace GlobalHookDemo
{
    internal class DictionaryApp
    {
        public static void Setup()
        {
        }

        public DictionaryApp()
        {
        }
    }
}
