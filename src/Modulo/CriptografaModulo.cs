/*
 * Encodes a password of at most 40 ASCII characters into a 255-character string and decodes it
 * back. Criptografa maps each character through a table and places the password's characters, last
 * one first, into the slots named in the positions list, which range from 7 to 215. Every other
 * slot up to 254 gets a random character, and a final character from sTab records the length.
 * Decriptografa reads that final character to recover the length and walks the same listed slots
 * backwards to restore the original order. Both methods must keep identical tables and position
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ImprimeRomaneio.Modulo
{
    public class CriptografaModulo
    {
        public static string Criptografa(string senha)
        {
            // CAMPOS NECESSARIOS   **********************************************************
            string sTab = "KlrGvM4ZFhLTOfpSzEjY9caAPoib15geJDwXqNH7";
            string sTabaux = "gpjzKS0uJoGedq9fDxMv35EmOIXCHYta8hcrA:?n-/1é;,B.i=><àFW7Çãá2&yçL4|*\\N!@#\"P$_[%+Q}])({wR6TUVZbs";
            List<int> oPosicoesSorteadas = new List<int> { 7, 11, 21, 23, 31, 32, 45, 48, 55, 66, 67, 68, 71, 77, 82, 88, 89, 91, 93, 103, 111, 112, 115, 119, 121, 122, 154, 155, 161, 166, 171, 177, 179, 184, 186, 188, 191, 193, 198, 215 };
            string sChavesaida = "";
            // An empty password passes this check but then fails at sTab[nTamanhosenha - 1], so
            // the usable length is 1 to 40.
            int nTamanhosenha = senha.Length;

            if (nTamanhosenha > (sTab.Length))
            {
                throw new Exception("Senha inválida: tamanho máximo é 40 caracteres");
            }

            // ASCII encoding turns any non-ASCII character into '?', and that character decodes
            // back as '?'.
            byte[] byteSenha = System.Text.Encoding.ASCII.GetBytes(senha);
            // This is the length marker: a 3-character password stores the third character of sTab
            // as the final output character.
            char ucChave = sTab[nTamanhosenha - 1];

            Random oRandom = new Random();
            for (int i = 1; i <= 254; i++)
            {
                // Listed slots are filled in ascending order from the end of the password. For
                // "abc", slot 7 gets the encoding of 'c', slot 11 gets 'b' and slot 21 gets 'a';
                // the remaining listed slots get random filler.
                if (oPosicoesSorteadas.Contains(i) && nTamanhosenha > 0)
                {
                    nTamanhosenha--;
                    byte byteSenhaTemp = byteSenha[nTamanhosenha];

                    // Each range maps to a block of sTabaux indexes: uppercase to 1-26, digits to
                    // 27-36, lowercase to 37-62, and the punctuation ranges to 63-94.
                    // Decriptografa applies the inverse offsets. Example: 'A' (65) becomes index
                    // 1, the first character of sTabaux.
                    if (byteSenhaTemp >= 48 && byteSenhaTemp <= 57)
                    {
                        byteSenhaTemp -= 21;
                    }
                    else if (byteSenhaTemp >= 65 && byteSenhaTemp <= 90)
                    {
                        byteSenhaTemp -= 64;
                    }
                    else if (byteSenhaTemp >= 97 && byteSenhaTemp <= 122)
                    {
                        byteSenhaTemp -= 60;
                    }
                    else if (byteSenhaTemp >= 33 && byteSenhaTemp <= 47)
                    {
                        byteSenhaTemp += 30;
                    }
                    else if (byteSenhaTemp >= 58 && byteSenhaTemp <= 64)
                    {
                        byteSenhaTemp += 20;
                    }
                    else if (byteSenhaTemp >= 91 && byteSenhaTemp <= 96)
                    {
                        byteSenhaTemp -= 6;
                    }
                    else if (byteSenhaTemp >= 123 && byteSenhaTemp <= 126)
                    {
                        byteSenhaTemp -= 32;
                    }

                    sChavesaida += sTabaux[byteSenhaTemp - 1];
                }
                else
                {
                    // Filler characters have codes 33 to 127 and are ignored when decoding.
                    sChavesaida += Convert.ToChar(oRandom.Next(95) + 33);
                }
            }
            sChavesaida += ucChave;

            return sChavesaida;
        }

        /// <summary>
        /// Expects the output of Criptografa; if the final character is not found in STab, J
        /// becomes 0 and the result is an empty string.
        /// </summary>
        public static string Decriptografa(string senha)
        {
            //"Aplica transformação inversa no arquivo de senha requisitado"
            int I, J, K, N;
            string Sdescriptografado = "";
            // CAMPOS NECESSARIOS   **********************************************************
            string STab = "KlrGvM4ZFhLTOfpSzEjY9caAPoib15geJDwXqNH7";
            string STabAux = "gpjzKS0uJoGedq9fDxMv35EmOIXCHYta8hcrA:?n-/1é;,B.i=><àFW7Çãá2&yçL4|*\\N!@#\"P$_[%+Q}])({wR6TUVZbs";
            char UcDecripta = senha[senha.Length - 1];
            List<int> POSICOES_SORTEADAS;
            POSICOES_SORTEADAS = new List<int> { 7, 11, 21, 23, 31, 32, 45, 48, 55, 66, 67, 68, 71, 77, 82, 88, 89, 91, 93, 103, 111, 112, 115, 119, 121, 122, 154, 155, 161, 166, 171, 177, 179, 184, 186, 188, 191, 193, 198, 215 };
            J = STab.IndexOf(UcDecripta) + 1;
            K = 40;
            // K counts down from 40 at the last listed slot, so a slot is decoded only when its
            // rank in the list is at most J. For "abc" (J = 3), the walk meets slot 21, then 11,
            // then 7, emitting 'a', 'b' and 'c' in order.
            for (I = 254; I >= 1; I--)
            {
                if (POSICOES_SORTEADAS.Contains(I))
                {
                    if (J >= K)
                    {
                        N = STabAux.IndexOf(senha[I - 1]) + 1;
                        if ((N >= 27) && (N <= 36))
                            Sdescriptografado += (Convert.ToChar(N + 21).ToString());
                        else if (N <= 26)
                            Sdescriptografado += (Convert.ToChar(N + 64).ToString());
                        else if ((N >= 37) && (N <= 62))
                            Sdescriptografado += (Convert.ToChar(N + 60).ToString());
                        else if ((N >= 63) && (N <= 77))
                            Sdescriptografado += (Convert.ToChar(N - 30).ToString());
                        else if ((N >= 78) && (N <= 84))
                            Sdescriptografado += (Convert.ToChar(N - 20).ToString());
                        else if ((N >= 85) && (N <= 90))
                            Sdescriptografado += (Convert.ToChar(N + 6).ToString());
                        else if ((N >= 91) && (N <= 94))
                            Sdescriptografado += (Convert.ToChar(N + 32).ToString());
                    }
                    --K;
                }
            }
            return (Sdescriptografado);
        }
    }
}
