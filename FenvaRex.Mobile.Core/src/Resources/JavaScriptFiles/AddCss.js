(function () {
    var style = document.createElement('style');
    style.type = 'text/css';
    style.appendChild(document.createTextNode(//SOLRIRO-TOKEN//));
    (document.head || document.getElementsByTagName('head')[0]).appendChild(style);
    //SOLRIRO-CALLBACK//
})();
