// Stand-in for ZestManLib, the interop of Subiekt GT's report manager: the interface of a report plug-in
// ("zestawienie własne") and of the data that the host hands to it.
namespace ZestManLib
{
    public interface IZestawienieWlasne
    {
        string Nazwa { get; }
        string Opis { get; }
        int Programy { get; }
        void Wykonaj(IZestawienieComDane pZestawienieComDane);
    }

    public interface IZestawienieComDane
    {
        object Connection { get; }
        int PersonelIdentyfikator { get; }
    }
}
