namespace CalroTro.Core
{
    /// <summary>
    /// Flags
    /// </summary>
    public class Flags
    {
        // De nombreuses valeurs ici sont
        // basé sur le format fr-4.3 : http://www.uesp.net/wiki/Tes4Mod%3AMain

        public static int BIT01 = 1;
        public static int BIT02 = 2;
        public static int BIT03 = 4;
        public static int BIT04 = 8;
        public static int BIT05 = 16;
        public static int BIT06 = 32;
        public static int BIT07 = 64;
        public static int BIT08 = 128;
        public static int BIT09 = 256;
        public static int BIT10 = 512;
        public static int BIT11 = 1024;
        public static int BIT12 = 2048;
        public static int BIT13 = 4096;
        public static int BIT14 = 8192;
        public static int BIT15 = 16384;
        public static int BIT16 = 32768;
        public static int BIT17 = 65536;
        public static int BIT18 = 131072;
        public static int BIT19 = 262144;
        public static int BIT20 = 524288;
        public static int BIT21 = 1048576;
        public static int BIT22 = 2097152;
        public static int BIT23 = 4194304;
        public static int BIT24 = 8388608;
        public static int BIT25 = 16777216;
        public static int BIT26 = 33554432;
        public static int BIT27 = 67108864;
        public static int BIT28 = 134217728;
        public static int BIT29 = 268435456;
        public static int BIT30 = 536870912;
        public static int BIT31 = 1073741824;
        /// <summary>
        /// Base-2 parsing reads the 32 digits as a two's-complement bit pattern, so this gives
        /// int.MinValue (-2147483648) instead of overflowing.
        /// </summary>
        public static int BIT32 = System.Convert.ToInt32("10000000000000000000000000000000", 2);
        /// <summary>
        /// Likewise, every bit set yields -1, the mask that SetFlag uses to invert another mask.
        /// </summary>
        public static int BIT_FULL = System.Convert.ToInt32("FFFFFFFF", 16);

        /// <summary>
        /// SetFlag Permet de modifier une valeur avec notre propre valeur.
        /// La fonction va effectuer une opération logique avec notre valeur
        /// et avec celle que nous fournissons. 
        /// Par exemple en passant "BIT05" comme masque, le bit 5 sera modifié
        /// dans la valeur mère. Si notre masque vaut 0xFF, la totalité de la valeur
        /// mère sera modifié.
        /// </summary>
        /// <param name="Value">Valeur entière référante</param>
        /// <param name="Mask">Masque de modification</param>
        /// <param name="Mode">Mode d'opération, 
        /// Mode true -> Ajout du masque dans la << Value >> référante,
        /// les bit du masque activées feront passer les bit de la << Value >>
        /// référante à 1 
        /// Mode false -> Retrait d'un bit de la << Value >> référante grace au masque</param>
        /// <returns>La valeur modifiée</returns>
        public static int SetFlag(int Value, int Mask, bool Mode)
        {
            // Mask ^ -1 equals ~Mask, so AND clears exactly the mask bits: Value 0x0F, Mask 4
            // gives 0x0B. Bits outside the mask are never touched, and mask 0 returns Value
            // unchanged.
            if (Mode == false)
                return (Value & (Mask ^ BIT_FULL));
            else
                return (Value | Mask);
        }

        /// <summary>
        /// IsSet : Permet de savoir si le masque testé correspond à
        /// la valeur fournit.
        /// </summary>
        /// <param name="Value">Valeur à tester</param>
        /// <param name="Mask">Masque</param>
        /// <returns>true si la valeur correspond, false sinon</returns>
        public static bool IsSet(int Value, int Mask)
        {
            // True as soon as any one mask bit is set, not all of them: Mask 6 with Value 2 gives
            // true. Mask 0 always gives false.
            return !(Mask & Value).Equals(0);
        }
    }
}
