using System;

namespace Tools
{
    /// <summary>
    /// Block cipher state: setKey must run before decrypt, since decrypt reads the expanded words
    /// held in l_key.
    /// </summary>
    class Rc6
    {
        const int RC6_ROUNDS = 20;
        const int RC6_WORD_SIZE = 32;

        // name of the encrypt/decrypt flag enumeration 
        public enum dir_flag { enc = 1, dec = 2, both = 3 };

        /// <summary>
        /// Expanded key of 44 words: two per round for 20 rounds plus four for the pre- and
        /// post-whitening.
        /// </summary>
        uint[] l_key = new uint[2 * RC6_ROUNDS + 4];

        // function specific variables
        uint u4byte_in(byte[] aInput, int index)
        {
            // Reads four bytes little-endian starting at index, so bytes 01 02 03 04 give
            // 0x04030201; index + 3 must lie within aInput.
            byte i = aInput[index + 3];
            index--;
            int j = i << 8;
            j += aInput[index + 3];
            index--;
            int k = j << 8;
            k += aInput[index + 3];
            index--;
            int l = k << 8;
            l += aInput[index + 3];
            return (uint)l;
        }
        /// <summary>
        /// Writes v little-endian into aOut[index..index+3], the inverse of u4byte_in.
        /// </summary>
        void u4byte_out(byte[] aOut, int index, uint v)
        {
            aOut[index++] = (byte)v; v >>= 8;
            aOut[index++] = (byte)v; v >>= 8;
            aOut[index++] = (byte)v; v >>= 8;
            aOut[index++] = (byte)v; v >>= 8;
        }

        // Note that these 32 bit word operations must be defined so that 
        // a long is rotated along its length (32 bits)

        uint rotr(uint x, uint n)
        {
            // Only the low five bits of n count, so a rotation by 33 equals a rotation by 1; a
            // count of 0 gives x unchanged, because C# masks the shift of 32 to 0.
            return (((uint)(x) >> ((int)((n) & (RC6_WORD_SIZE - 1)))) | ((uint)(x) << (RC6_WORD_SIZE - ((int)((n) & (RC6_WORD_SIZE - 1))))));
        }

        uint rotl(uint x, uint n)
        {
            return (((uint)(x) << ((int)((n) & (RC6_WORD_SIZE - 1)))) | ((uint)(x) >> (RC6_WORD_SIZE - ((int)((n) & (RC6_WORD_SIZE - 1))))));
        }

        /// <summary>
        /// Undoes one round. c must be recovered before a, since each uses the rotation amount
        /// derived from the other pair.
        /// </summary>
        void i_rnd(uint i, ref uint a, uint b, ref uint c, uint d)
        {
            uint l;
            uint q;

            // The product d*(2d+1) is taken modulo 2^32 and then rotated by 5, so only its top
            // five bits end up driving rotr.
            l = rotl(d * (d + d + 1), 5);
            q = rotl(b * (b + b + 1), 5);
            c = rotr(c - l_key[i + 1], q) ^ l;
            a = rotr(a - l_key[i], l) ^ q;
        }
        
        //----------------------------------------------------------------------------
        // C O N S T R U C T O R / D E S T R U C T O R 
        //---------------------------------------------------------------------------- 
        public Rc6()
        {

        }
        //----------------------------------------------------------------------------
        // P U B L I C 
        //----------------------------------------------------------------------------
        //-------------------------------------------------------------------------
        // set_key sets up the required key parameters following the standard 
        // procedure documented in Applied Cryptography (Wiley) by Bruce Schiener
        //-------------------------------------------------------------------------
        public void setKey(byte[] in_key, uint key_len, dir_flag f)
        {
            uint[] l_buf = new uint[8];
            uint l_i;
            uint u, t, FF_index;
            uint c_len;

            // Irrational chosen to be e and golden ratio 

            l_key[0] = 0xb7e15163;

            // Fills l_key from the two magic constants: word i is the first constant plus i times
            // the second, wrapping modulo 2^32.
            for (Int32 i = 1; i < 2 * (RC6_ROUNDS + 2); i++)
            {
                l_key[i] = l_key[i - 1] + 0x9e3779b9;
            }

            // key_len is counted in bits: a 128-bit key loads 4 words and a 256-bit key loads 8.
            // l_buf holds at most 8 words, so any key over 256 bits overruns it.
            for (Int32 i = 0; i < key_len / RC6_WORD_SIZE; i++)
            {
                l_buf[i] = u4byte_in(in_key, 4 * i);
            }

            // Last key word index; a key_len under 32 makes this wrap to a very large value, and
            // the cycle below never returns to 0.
            l_i = (key_len / RC6_WORD_SIZE) - 1;

            u = 0;
            FF_index = 0;
            t = 0;
            c_len = 0;

            // 132 mixing steps: three passes over the 44 key words, because 44 is greater than the
            // key word count.
            for (Int32 i = 0; i < 132; i++)
            {

                // perform key scheduling function on the magic constants
                // and viewing the key as an array of words 

                u = rotl(l_key[t] + u + c_len, 3);

                c_len += u;

                // The rotation amount is the running sum, masked to its low five bits.
                c_len = rotl(l_buf[FF_index] + c_len, c_len);
                l_key[t] = u;
                l_buf[FF_index] = c_len;

                // t cycles through 0..43, the full length of l_key.
                t = (t == 43) ? 0 : t + 1;
                FF_index = (FF_index == l_i) ? 0 : FF_index + 1;

            }
        }

        /// <summary>
        /// Decrypts one 16-byte block. Both arrays need at least 16 bytes, and the order of the
        /// unwinding steps below must mirror encryption exactly.
        /// </summary>
        public void decrypt(byte[] in_blk, byte[] out_blk)
        {
            // import the input cipher text block
            uint a, b, c, d;

            // The final whitening words 42 and 43 are removed from a and c before the rounds are
            // undone.
            d = u4byte_in(in_blk, 12);
            c = u4byte_in(in_blk, 8) - l_key[2 * RC6_ROUNDS + 3];
            b = u4byte_in(in_blk, 4);
            a = u4byte_in(in_blk, 0) - l_key[2 * RC6_ROUNDS + 2];

            // Rounds run from the last one (key words 40 and 41) down to the first, turning the
            // register order a,b,c,d one step each time.
            i_rnd(40, ref d, a, ref b, c);
            i_rnd(38, ref c, d, ref a, b);
            i_rnd(36, ref b, c, ref d, a);
            i_rnd(34, ref a, b, ref c, d);
            i_rnd(32, ref d, a, ref b, c);
            i_rnd(30, ref c, d, ref a, b);
            i_rnd(28, ref b, c, ref d, a);
            i_rnd(26, ref a, b, ref c, d);
            i_rnd(24, ref d, a, ref b, c);
            i_rnd(22, ref c, d, ref a, b);
            i_rnd(20, ref b, c, ref d, a);
            i_rnd(18, ref a, b, ref c, d);
            i_rnd(16, ref d, a, ref b, c);
            i_rnd(14, ref c, d, ref a, b);
            i_rnd(12, ref b, c, ref d, a);
            i_rnd(10, ref a, b, ref c, d);
            i_rnd(8, ref d, a, ref b, c);
            i_rnd(6, ref c, d, ref a, b);
            i_rnd(4, ref b, c, ref d, a);
            i_rnd(2, ref a, b, ref c, d);

            // Removes the initial whitening words 0 and 1 from d and b.
            u4byte_out(out_blk, 12, d - l_key[1]);
            u4byte_out(out_blk, 8, c);
            u4byte_out(out_blk, 4, b - l_key[0]);
            u4byte_out(out_blk, 0, a);
        }
    }
}
