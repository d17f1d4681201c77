// Stand-in for the web sites the app asks the date (PG_Control_Fecha_Internet) and for the page
// CGUtilidadesGeneral.ComprobarConexionInternet opens. An HTTP proxy on 127.0.0.1: a CONNECT is
// answered and its tunnel ended with TLS under a self-signed certificate naming those sites, which
// this user's root store trusts while the stand-in runs; a plain proxied request is answered
// directly; every answer is 200 with a Date header, now or the date it was given.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public sealed class ServidorFecha : IDisposable
{
    static readonly string[] Sitios = { "wikipedia.org", "google.com", "microsoft.com", "www.amazon.com", "www.apple.com",
        "facebook.com", "youtube.com", "www.baidu.com", "yahoo.com", "twitter.com", "www.google.com" };

    readonly TcpListener escucha;
    readonly X509Certificate2 certificado;
    readonly DateTime? fecha;

    public int Puerto { get { return ((IPEndPoint)escucha.LocalEndpoint).Port; } }

    /// <summary>Port 0 takes a free one; with no date, every answer carries the current time.</summary>
    public ServidorFecha(int puerto, DateTime? fecha)
    {
        this.fecha = fecha;
        using (RSA rsa = RSA.Create(2048))
        {
            CertificateRequest peticion = new CertificateRequest("CN=" + Sitios[0], rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            SubjectAlternativeNameBuilder nombres = new SubjectAlternativeNameBuilder();
            foreach (string sitio in Sitios) nombres.AddDnsName(sitio);
            peticion.CertificateExtensions.Add(nombres.Build());
            using (X509Certificate2 propio = peticion.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1)))
            {
                certificado = X509CertificateLoader.LoadPkcs12(propio.Export(X509ContentType.Pfx), null);
            }
        }
        escucha = new TcpListener(IPAddress.Loopback, puerto);
        escucha.Start();
        Confiar(true);
        _ = Aceptar();
    }

    public string Fecha { get { return (fecha.HasValue ? fecha.Value.Date.AddHours(12) : DateTime.UtcNow).ToString("R", CultureInfo.InvariantCulture); } }

    async Task Aceptar()
    {
        while (true)
        {
            TcpClient cliente;
            try { cliente = await escucha.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Atender(cliente);
        }
    }

    async Task Atender(TcpClient cliente)
    {
        using (cliente)
        {
            try
            {
                Stream flujo = cliente.GetStream();
                string peticion = await LeerCabecera(flujo);
                if (peticion.StartsWith("CONNECT "))
                {
                    await Escribir(flujo, "HTTP/1.1 200 Connection established\r\n\r\n");
                    SslStream tls = new SslStream(flujo);
                    await tls.AuthenticateAsServerAsync(certificado);
                    flujo = tls;
                    peticion = await LeerCabecera(flujo);
                }
                Console.WriteLine("[WebDate] " + peticion.Split('\r')[0] + " -> Date: " + Fecha);
                await Escribir(flujo, "HTTP/1.1 200 OK\r\nDate: " + Fecha + "\r\nContent-Type: text/plain\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
            }
            catch (Exception e)
            {
                Console.WriteLine("[WebDate] " + e.Message);
            }
        }
    }

    static async Task<string> LeerCabecera(Stream flujo)
    {
        StringBuilder texto = new StringBuilder();
        byte[] uno = new byte[1];
        while (!texto.ToString().EndsWith("\r\n\r\n") && await flujo.ReadAsync(uno, 0, 1) == 1) texto.Append((char)uno[0]);
        return texto.ToString();
    }

    static async Task Escribir(Stream flujo, string texto)
    {
        byte[] datos = Encoding.ASCII.GetBytes(texto);
        await flujo.WriteAsync(datos, 0, datos.Length);
        await flujo.FlushAsync();
    }

    void Confiar(bool confiar)
    {
        using (X509Store raiz = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
        {
            raiz.Open(OpenFlags.ReadWrite);
            if (confiar) raiz.Add(X509CertificateLoader.LoadCertificate(certificado.RawData));
            else raiz.Remove(certificado);
        }
    }

    public void Dispose()
    {
        escucha.Stop();
        Confiar(false);
    }

    /// <summary>WebDate [port (3128)] [date yyyy-MM-dd (today)]</summary>
    public static void Main(string[] args)
    {
        int puerto = args.Length > 0 ? int.Parse(args[0]) : 3128;
        DateTime? fecha = args.Length > 1 ? DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture) : (DateTime?)null;
        ServidorFecha servidor = new ServidorFecha(puerto, fecha);
        Console.WriteLine("[WebDate] proxy on 127.0.0.1:" + servidor.Puerto + ", Date: " + servidor.Fecha);
        using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => servidor.Dispose()))
        using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => servidor.Dispose()))
        {
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
