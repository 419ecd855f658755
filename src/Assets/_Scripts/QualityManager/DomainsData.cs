/*
 * Serializable holders for a list of entries, each pairing a name with a domain string.
 */
using System;
namespace Template
{
    [Serializable]
    public class DomainsData
    {
        public Domains[] domains;
    }
    [System.Serializable]
    public class Domains
    {

        public string name;
        public string domain;
    }
}
