/*
 * Reads a binary paragraph file into an OldDocument. ParseOld opens the file, skips an 18-byte
 * header and reads a version byte. It then reads a header whose fields depend on that version into
 * the public fields. Next it walks a sequence of Int16 paragraph codes, building one OldAkapitBase
 * subclass per code and appending it to Akapity. Text is stored as a byte count followed by single
 * bytes, each turned into a char by filter. The reader only moves forward, so every read and skip
 * must match the file layout exactly, and one wrong count misaligns every later field.
 */
using System;
using System.Xml.Serialization;

namespace FENLETEC.Classes
{
    public class OldDocument
    {
        #region Pola
        //Akap 1
        public int wersja = 0;
        //Akap 2
        public string NazwaDokumentu = "";
        //Akap 4
        public string Tytul = "";
        //Akap 7
        public string IdUslugodawcy = "";
        //Akap 8
        public string NazwaUslugodawcy = "";
        //Akap 9
        public int Akt = 0;
        //Akap 10
        public System.DateTime Data;
        /// <summary>
        /// Holds boxed ints produced by the statistics loop in ParseOld, after their values are
        /// remapped.
        /// </summary>
        public System.Collections.ArrayList Statystyka = new System.Collections.ArrayList();

        public FormatOsobyEnum FormatOsoby;
        public FormatDatyEnum FormatDaty;
        public FormatParagrafuEnum FormatParagrafu;

        public System.Collections.Generic.List<AkapitOsoba> Osoby = new System.Collections.Generic.List<AkapitOsoba>();
        public System.Collections.Generic.List<AkapitParagraf> Paragrafy = new System.Collections.Generic.List<AkapitParagraf>();
        public System.Collections.Generic.List<AkapitOplata> Oplaty = new System.Collections.Generic.List<AkapitOplata>();
        public System.Collections.Generic.List<AkapitText> Texty = new System.Collections.Generic.List<AkapitText>();
        public System.Collections.Generic.List<AkapitData> Daty = new System.Collections.Generic.List<AkapitData>();

        /// <summary>
        /// Receives every parsed paragraph that has a known type, in file order.
        /// </summary>
        public System.Collections.Generic.List<OldAkapitBase> Akapity = new System.Collections.Generic.List<OldAkapitBase>();

        public static int[] ver = new int[11];
        #endregion
        public OldDocument()
        {
        }

        #region FormatowaniePliku
        /// <summary>
        /// For versions below 5 only wersja is set before the file is closed, and the other fields
        /// keep whatever they held. Errors from opening the file, and from reads outside the
        /// guarded code reads, propagate to the caller.
        /// </summary>
        public void ParseOld(string filename)
        {
            System.IO.FileStream XrteFile = System.IO.File.OpenRead(filename);
            System.IO.BinaryReader br = new System.IO.BinaryReader(XrteFile);

            int ki = 0;
            // kr starts as lowercase 's', which matches none of the stop codes, so the scan for
            // the first paragraph code always reads at least once.
            char kr = 's';

            //Akap 0
            br.BaseStream.Position += 18;

            //Akap 1
            wersja = br.ReadByte();

            if (wersja < 5)
            {
                br.Close();
                XrteFile.Close();
            }
            else
            {
                //Akap 2
                if (wersja >= 8)
                {
                    // Version 8 and up stores the document name as an Int16 byte count followed by
                    // the bytes. A count of zero or less leaves the name empty, and two bytes
                    // after the name are skipped.
                    int lenNazwy = br.ReadInt16();
                    NazwaDokumentu = "";
                    for (int i = 0; i < lenNazwy; i++)
                    {
                        NazwaDokumentu += filter(br.ReadByte()).ToString();
                    } 
                    br.BaseStream.Position += 2;
                }

                //Akap 3
                if (wersja >= 9)
                {
                    // Version 9 and up has a zero-terminated list of byte values, each remapped
                    // before it is stored. Values 1–46 gain 100 (5 → 105), 47–50 gain 254 (47 →
                    // 301), 51 becomes 401, and 52–255 are stored unchanged.
                    ki = br.ReadByte();
                    while (ki != 0)
                    {
                        if ((ki > 0) && (ki < 47)) ki += 100;
                        else if ((ki > 46) && (ki < 51)) ki += 254;
                        else if (ki == 51) ki += 350;

                        Statystyka.Add(ki);
                        ki = br.ReadByte();
                    }
                }

                //Akap 7,8,9
                int len;
                // Only version 10 exactly carries Akt, a one-byte provider id and a
                // length-prefixed provider name. The id is kept as decimal text (7 → "7"). Every
                // other version skips this block and gets the id "0".
                if (wersja == 10)
                {
                    //Akap 7
                    Akt = br.ReadByte();
                    IdUslugodawcy = br.ReadByte().ToString();
                    //Akap 8
                    len = br.ReadInt16();
                    NazwaUslugodawcy = "";
                    for (int i = 0; i < len; i++) 
                    {
                        NazwaUslugodawcy += filter(br.ReadByte()).ToString();
                    }
                }
                else IdUslugodawcy = "0";

                //Akap 10
                int day = br.ReadByte();
                int month = br.ReadByte();
                int year = br.ReadInt16();
                // The date is stored as a day byte, a month byte and an Int16 year. A combination
                // that DateTime rejects throws ArgumentOutOfRangeException out of ParseOld.
                Data = new System.DateTime(year, month, day);

                br.BaseStream.Position += 12;
                //Akap 11
                if (br.ReadInt16() == 1) FormatOsoby = FormatOsobyEnum.ImieZPrzodu; else FormatOsoby = FormatOsobyEnum.NazwiskoZPrzodu;

                //Akap 12
                FormatDaty = (FormatDatyEnum)br.ReadInt16();

                //Akap 13
                FormatParagrafu = (FormatParagrafuEnum)br.ReadInt16();

                //Akap 14
                br.BaseStream.Position += 2;

                //Akap 15
                len = br.ReadInt16();
                // Each of these two blocks is an Int16 length followed by that many bytes, which
                // are jumped over whole.
                br.BaseStream.Position += len;

                //Akap 16
                len = br.ReadInt16();
                br.BaseStream.Position += len;

                //Akap 17

                while (kr.CompareTo('P') != 0 && kr.CompareTo('O') != 0 && kr.CompareTo('G') != 0 && kr.CompareTo('D') != 0 && kr.CompareTo('T') != 0 && kr.CompareTo('L') != 0 && kr.CompareTo('S') != 0 && kr != 0)
                {
                    // The scan reads Int16 codes until it finds P, O, G, D, T, L, S or zero. A
                    // failed read, such as at the end of the stream, counts as zero.
                    try
                    {
                        ki = br.ReadInt16();
                        kr = (char)ki;
                    }
                    catch (Exception e)
                    {
                        kr = (char)0;
                    }
                }

                OldAkapitBase Ak;

                // Each pass builds one paragraph from the current code and then reads the next
                // code. The loop ends at code 0, at end of file (ki stays 0 after a failed read
                // only if it was already 0), or at code 75 ('K') from that read.
                do
                {
                    // Any code not listed here, including 0, gives a plain OldAkapitBase.
                    switch (kr)
                    {
                        case 'G': Ak = new AkapitNaglowek(); break;
                        case 'D': Ak = new AkapitData(); break;
                        case 'P': Ak = new AkapitParagraf(); break;
                        case 'L': Ak = new AkapitOplata(); break;
                        case 'O': Ak = new AkapitOsoba(); break;
                        case 'S': Ak = new AkapitStopka(); break;
                        case 'T': Ak = new AkapitText(); break;
                        case 'F': Ak = new AkapitFaktura(); break;
                        default: Ak = new OldAkapitBase(); break;
                    }

                    //Akap 18
                    len = 0;
                    // No fields are read for an unknown paragraph, only the next 2-byte code, so
                    // unknown codes are passed over two bytes at a time and never added to
                    // Akapity.
                    if (Ak.Typ == RodzajAkapituEnum.Nirznany)
                    {
                        try
                        {
                            ki = br.ReadInt16();
                            kr = (char)ki;
                        }
                        catch
                        {
                            kr = (char)0;
                            // At the end of the stream this break is what stops parsing. A failed
                            // code read after a typed paragraph leaves ki at its old positive
                            // value, so the loop returns here with kr 0.
                            break;
                        }
                    }
                    else
                    {
                        if (Ak.Typ == RodzajAkapituEnum.Faktura)
                        {
                            // A Faktura is skipped field by field and added with no data. Its
                            // layout is 14 fixed bytes, a length-prefixed block, an Int16 that is
                            // read past, then four groups of one byte plus a length-prefixed
                            // block, one more byte and five doubles (40 bytes).
                            br.BaseStream.Position += 2;
                            br.BaseStream.Position += 10;
                            br.BaseStream.Position += 2;
                            len = br.ReadInt16();
                            br.BaseStream.Position += len;

                            len = br.ReadInt16();
                            br.BaseStream.Position += 1;
                            len = br.ReadInt16();
                            br.BaseStream.Position += len;

                            br.BaseStream.Position += 1;
                            len = br.ReadInt16();
                            br.BaseStream.Position += len;

                            br.BaseStream.Position += 1;
                            len = br.ReadInt16();
                            br.BaseStream.Position += len;

                            br.BaseStream.Position += 1;
                            len = br.ReadInt16();
                            br.BaseStream.Position += len;

                            br.BaseStream.Position += 1;

                            br.ReadDouble();
                            br.ReadDouble();
                            br.ReadDouble();
                            br.ReadDouble();
                            br.ReadDouble();
                        }
                        else
                        {
                            // Every other typed paragraph starts with the same layout: spacing,
                            // alignment, left margin, first-line indent, two colour bytes, width
                            // and 36 skipped bytes. Enum values are cast straight from the Int16,
                            // so an undefined value is kept as a number.
                            Ak.OdstepMiedzyLiniami = (OdstepMiedzyWierszamiType)br.ReadInt16();

                            //Akap 19
                            Ak.Wyrownanie = (WyrownanieAkapituType)br.ReadInt16();

                            //Akap 20
                            Ak.MarginesL = br.ReadInt16();

                            //Akap 21
                            Ak.Wciecie1Lini = br.ReadInt16();

                            //Akap 22
                            br.BaseStream.Position += 2; //kolor

                            //Akap 23
                            Ak.Szerokosc = br.ReadInt16();

                            //Akap 23,5
                            br.BaseStream.Position += 36;

                            // Data has 36 more bytes and no text. Every other type reads its text
                            // and then, for Paragraf, Osoba and Oplata, its own fields. A fee
                            // reads its kind as UInt16, skips 44 bytes and reads two doubles. The
                            // VAT rate is cast to StawkaVATType, which truncates toward zero (23.0
                            // → 23). The amount goes through Convert.ToDecimal, which throws
                            // OverflowException on NaN or out-of-range values.
                            if (Ak.Typ == RodzajAkapituEnum.Data)
                            {
                                br.BaseStream.Position += 36;
                            }
                            else
                            {
                                //Akap 24
                                len = br.ReadUInt16();
                                // The text length is read unsigned, so counts up to 65535 are
                                // honoured, while the other counts in the file are signed Int16.
                                Ak.Text = "";
                                for (int i = 0; i < len; i++)
                                {
                                    ki = br.ReadByte();
                                    Ak.Text += filter(ki).ToString();
                                }

                                if (Ak.Typ == RodzajAkapituEnum.Paragraf)
                                {
                                    ki = br.ReadInt16();
                                    // Only the value 1 sets DoRepertorium; any other value leaves
                                    // it false.
                                    if (ki == 1) ((AkapitParagraf)Ak).DoRepertorium = true;
                                }
                                else if (Ak.Typ == RodzajAkapituEnum.Osoba)
                                {
                                    //Akap 26
                                    len = br.ReadInt16();
                                    ((AkapitOsoba)Ak).TextNaglowka = "";
                                    // After the header text a person paragraph has an attribute
                                    // byte (version 10 only), 36 skipped bytes and two Int16
                                    // indents.
                                    for (int i = 0; i < len; i++)
                                    {
                                        ki = br.ReadByte();
                                        ((AkapitOsoba)Ak).TextNaglowka += filter(ki).ToString();
                                    }

                                    //Akap 27
                                    if (wersja == 10) ((AkapitOsoba)Ak).Atrybut = (AtrybutOsobyType)br.ReadByte();

                                    //Akap 29
                                    br.BaseStream.Position += 36;

                                    //Akap 30
                                    ((AkapitOsoba)Ak).WciecieNumerka = br.ReadInt16();

                                    //Akap 31
                                    ((AkapitOsoba)Ak).WciecieNazwiska = br.ReadInt16();

                                    //Akap 32
                                    Ak.Text = Ak.Text.Replace("\0", "");
                                    // NUL characters are stripped first, then one trailing comma
                                    // is dropped: "ab,\0" becomes "ab", while "ab,," only loses
                                    // its last comma. The length check keeps an empty text from
                                    // being indexed at -1.
                                    if (Ak.Text.Length > 0)
                                    {
                                        if (Ak.Text[Ak.Text.Length - 1] == ',') Ak.Text = Ak.Text.Remove(Ak.Text.Length - 1, 1);
                                    }
                                }
                                else if (Ak.Typ == RodzajAkapituEnum.Oplata)
                                {
                                    //Akap 33
                                    ((AkapitOplata)Ak).Rodzaj = (RodzajOplatyType)br.ReadUInt16();

                                    //Akap 34
                                    br.BaseStream.Position += 36;

                                    //Akap 35
                                    br.BaseStream.Position += 8;

                                    //Akap 36
                                    ((AkapitOplata)Ak).StawkaVat = (StawkaVATType)br.ReadDouble();

                                    //Akap 37
                                    ((AkapitOplata)Ak).Kwota = Convert.ToDecimal(br.ReadDouble());
                                }
                            }
                        }

                        // Typed paragraphs, Faktura included, go into Akapity in the order they
                        // appear in the file.
                        if (Ak != null) if (Ak.Typ != RodzajAkapituEnum.Nirznany) Akapity.Add(Ak);

                        try
                        {
                            // If this read fails, kr becomes 0 but ki keeps its previous value.
                            ki = br.ReadInt16();
                            kr = (char)ki;
                        }
                        catch 
                        {
                            kr = (char)0;
                        }
                    }

                } while (ki > 0 && ki != (int)RodzajAkapituEnum.Koniec);

                br.Close();
                XrteFile.Close();
            }
        }

        /// <summary>
        /// Maps one byte value to a char. The eighteen listed values give Polish upper- and
        /// lower-case letters (140 → 'Ś', 185 → 'ą'), and any other value is cast directly, so 65
        /// gives 'A'. Callers build text by appending one filtered byte at a time.
        /// </summary>
        public static char filter(int ascii)
        {
            if (ascii == 140) return 'Ś';
            else if (ascii == 165) return 'Ą';
            else if (ascii == 175) return 'Ż';
            else if (ascii == 143) return 'Ź';
            else if (ascii == 198) return 'Ć';
            else if (ascii == 209) return 'Ń';
            else if (ascii == 163) return 'Ł';
            else if (ascii == 211) return 'Ó';
            else if (ascii == 202) return 'Ę';
            else if (ascii == 156) return 'ś';
            else if (ascii == 185) return 'ą';
            else if (ascii == 191) return 'ż';
            else if (ascii == 159) return 'ź';
            else if (ascii == 230) return 'ć';
            else if (ascii == 241) return 'ń';
            else if (ascii == 179) return 'ł';
            else if (ascii == 243) return 'ó';
            else if (ascii == 234) return 'ę';
            else return (char)ascii;
        }
        #endregion
    }
}
