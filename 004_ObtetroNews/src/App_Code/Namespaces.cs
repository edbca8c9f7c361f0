namespace Obtetro.News.MiniSys { }
