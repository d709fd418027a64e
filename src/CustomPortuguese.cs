/*
 * Supplies Portuguese interface text from the same keys as the English table, with each property
 * looking up its key via GetValue.
 */
using System.Collections.Generic;

public class CustomPortuguese : ICustomMessages {

    /// <summary>
    /// Adding a key here without adding it to the English table makes that language's lookup throw.
    /// </summary>
    Dictionary<string, string> values = new Dictionary<string, string>()
    {
        {"StatSpeed","Velocidade de Download"},
        {"StatProgress","Progresso do Download"},
        {"StatTime","Tempo Decorrido"},
        {"Play","Jogar"},
        {"Error","Erro"},
        {"Running","Executando"},
        {"FetchingLiveData","Buscando dados do servidor..."}
    };

    public string GetValue(string key)
    {
        // The dictionary indexer throws KeyNotFoundException when the key is absent.
        return values[key];
    }

    public string StatSpeed { get { return GetValue("StatSpeed"); } }
    public string StatProgress { get { return GetValue("StatProgress"); } }
    public string StatTime { get { return GetValue("StatTime"); } }
    public string Play { get { return GetValue("Play"); } }
    public string Error { get { return GetValue("Error"); } }
    public string Running { get { return GetValue("Running"); } }
}
